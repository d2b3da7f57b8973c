/*
 * Makes "navs.less" an Import feature in Components: Nav and defines its enabled default at
 * position 19.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Navs : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Passes 1000, the largest number in Components: Nav.
            context.Describe("Navs", feature => feature.IsType("Import")
                                                       .WithDisplayName("Navs")
                                                       .WithCategory(FeatureCategories.ComponentsNav, 1000)
                                                       .WithAction(cntxt => new[] { "navs.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Navs", feature => feature.Enabled().Position(19));
        }
    }
}
