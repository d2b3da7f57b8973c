/*
 * Registers "navbar.less" as a Components: Nav Import feature and sets its default state.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Navbar : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Shares Components: Nav with Navs (1000), Pagination (997) and Pager (996); Navbar
            // passes 999.
            context.Describe("Navbar", feature => feature.IsType("Import")
                                                         .WithDisplayName("Navbar")
                                                         .WithCategory(FeatureCategories.ComponentsNav, 999)
                                                         .WithAction(cntxt => new[] { "navbar.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Enabled at position 20, right after Navs at 19.
            context.Feature("Navbar", feature => feature.Enabled().Position(20));
        }
    }
}
