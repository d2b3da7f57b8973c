/*
 * Registers the Reset feature as an Import of reset.less in the CSS reset category with weight
 * 1000. By default it is enabled at position 1, the lowest position among these feature classes.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Reset : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Reset", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Reset").WithCategory(FeatureCategories.CSSReset, 1000).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"reset.less"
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
			context.Feature("Reset", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(1));
		}
	}
}
