/*
 * Registers the Popovers feature as an Import in the popovers component category with weight 998,
 * and by default enables it at position 26. Its action returns one file name, popovers.less.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Popovers : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Popovers", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Popovers").WithCategory(FeatureCategories.ComponentsPopovers, 998).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"popovers.less"
				});
			});
		}

		/// <summary>
		/// Fixed at 0, like every feature class here.
		/// </summary>
		public int Priority
		{
			get
			{
				return 0;
			}
		}

		public void Define(BootstrapDefaultSettingsContext context)
		{
			context.Feature("Popovers", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(26));
		}
	}
}
