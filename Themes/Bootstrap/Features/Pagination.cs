/*
 * Offers "pagination.less" as a Components: Nav Import feature with enabled defaults.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Pagination : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Passes 997 in Components: Nav, between Navbar's 999 and Pager's 996.
            context.Describe("Pagination", feature => feature.IsType("Import")
                                                             .WithDisplayName("Pagination")
                                                             .WithCategory(FeatureCategories.ComponentsNav, 997)
                                                             .WithAction(cntxt => new[] { "pagination.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Default position 22.
            context.Feature("Pagination", feature => feature.Enabled().Position(22));
        }
    }
}
