/*
 * Exposes "modals.less" as an Import feature in Components: Popovers, enabled by default.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Modals : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The only feature here filed under Components: Popovers; it passes 1000 with that
            // category.
            context.Describe("Modals", feature => feature.IsType("Import")
                                                         .WithDisplayName("Modals")
                                                         .WithCategory(FeatureCategories.ComponentsPopovers, 1000)
                                                         .WithAction(cntxt => new[] { "modals.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Enabled at default position 24, with the key "Modals" matching Describe.
            context.Feature("Modals", feature => feature.Enabled().Position(24));
        }
    }
}
