/*
 * Registers Sprites as an Import of sprites.less in the common components category with weight
 * 1000, and by default enables it at position 11. Describe and Define share the key "Sprites", and
 * Priority is 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Sprites : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Sprites", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Sprites").WithCategory(FeatureCategories.ComponentsCommon, 1000).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"sprites.less"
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
			context.Feature("Sprites", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(11));
		}
	}
}
