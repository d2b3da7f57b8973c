/*
 * Registers Tables as an Import of tables.less in the base CSS category with weight 997, and by
 * default enables it at position 10. Type shares this category with the higher weight 1000.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Tables : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Tables", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Tables").WithCategory(FeatureCategories.BaseCSS, 997).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"tables.less"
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
			context.Feature("Tables", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(10));
		}
	}
}
