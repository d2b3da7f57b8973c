/*
 * Registers Thumbnails as an Import of thumbnails.less in the miscellaneous components category
 * with weight 1000, and by default enables it at position 27. Progress Bars sits in the same
 * category with weight 997.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Thumbnails : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Thumbnails", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Thumbnails").WithCategory(FeatureCategories.ComponentsMisc, 1000).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"thumbnails.less"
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
			context.Feature("Thumbnails", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(27));
		}
	}
}
