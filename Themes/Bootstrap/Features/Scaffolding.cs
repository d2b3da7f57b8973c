using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	/// <summary>
	/// Registers Scaffolding as an Import of scaffolding.less in the grid and page structure
	/// category with weight 1000, and by default enables it at position 4. Describe and Define both
	/// use the name "Scaffolding".
	/// </summary>
	public class Scaffolding : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Scaffolding", delegate(FeatureDescriptor feature)
			{
				return feature.IsType("Import").WithDisplayName("Scaffolding").WithCategory(FeatureCategories.GridSystemAndPageStructure, 1000).WithAction((IBootstrapSettingsService cntxt) => new string[]
				{
					"scaffolding.less"
				});
			});
		}

		/// <summary>
		/// A constant 0, exposed through IBootstrapDefaults.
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
			context.Feature("Scaffolding", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(4));
		}
	}
}
