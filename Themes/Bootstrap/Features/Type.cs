/*
 * Registers the Type feature as an Import of type.less in the base CSS category with weight 1000,
 * and by default enables it at position 7, between Scaffolding at 4 and Tables at 10.
 */
using System;
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Type : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Type", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Type").WithCategory(FeatureCategories.BaseCSS, 1000).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"type.less"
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
			context.Feature("Type", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(7));
		}
	}
}
