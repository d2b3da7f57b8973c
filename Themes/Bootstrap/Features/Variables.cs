/*
 * Registers Variables as an Insert feature in the core variables and mixins category, and by
 * default enables it at position 2. Its action produces text lines instead of file names.
 */
using System.Linq;
using Bootstrap.Models;
using Bootstrap.Services;
namespace Bootstrap.Features
{
	public class Variables : IBootstrapFeature, IBootstrapDefaults
	{
		public void Describe(FeatureDescriptionContext context)
		{
			context.Describe("Variables", delegate(FeatureDescriptor feature)
			{
				// Each available variable becomes one LESS declaration. For example, the pair
				// linkColor → #08c yields "@linkColor:#08c;\n". An empty dictionary yields an
				// empty array.
				return feature.IsType("Insert").WithDisplayName("Variables").WithCategory(FeatureCategories.CoreVariablesAndMixins, 1000).WithAction((IBootstrapSettingsService cntxt) => (from variable in cntxt.AvailableVariables()
				select string.Format("@{0}:{1};\n", variable.Key, variable.Value)).ToArray<string>());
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
			context.Feature("Variables", (FeatureDefaultDescriptor feature) => feature.Enabled().Position(2));
		}
	}
}
