/*
 * Registers the Progress Bars feature as an Import in the miscellaneous components category with
 * weight 997, and by default enables it at position 30. Describe and Define both use the key
 * "ProgressBars".
 */
using System;
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class ProgressBars : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("ProgressBars", delegate(FeatureDescriptor feature)
			{
				// The action ignores the settings service and always returns the single name
				// progress-bars.less.
				return feature.IsType("Import").WithDisplayName("Progress Bars").WithCategory(FeatureCategories.ComponentsMisc, 997).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"progress-bars.less"
				});
			});
		}

		public int Priority
		{
			get
			{
				return 0;
			}
		}

		public void Define(BootstrapDefaultSettingsContext context)
		{
			context.Feature("ProgressBars", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(30));
		}
	}
}
