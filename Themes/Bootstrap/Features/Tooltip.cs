/*
 * Registers Tooltip as an Import of tooltip.less in the popovers component category with weight
 * 999. By default it is enabled at position 25, one before Popovers, which uses weight 998.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Tooltip : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Tooltip", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Tooltip").WithCategory(FeatureCategories.ComponentsPopovers, 999).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"tooltip.less"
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
			context.Feature("Tooltip", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(25));
		}
	}
}
