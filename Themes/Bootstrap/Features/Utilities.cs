/*
 * Registers Utilities as an Import of utilities.less in the utility classes category with weight
 * 1000. By default it is enabled at position 34, the highest position among these feature classes.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Utilities : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Utilities", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Utilities").WithCategory(FeatureCategories.UtilityClasses, 1000).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"utilities.less"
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
			context.Feature("Utilities", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(34));
		}
	}
}
