/*
 * Registers "dropdowns.less" as an Import feature in Components: common and provides
 * enabled-by-default settings.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Dropdowns : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Passes 999 within its category, where Close passes 996 and ComponentAnimations 997.
            context.Describe("Dropdowns", feature => feature.IsType("Import")
                                                            .WithDisplayName("Dropdowns")
                                                            .WithCategory(FeatureCategories.ComponentsCommon, 999)
                                                            .WithAction(cntxt => new[] { "dropdowns.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Default position 12; the "Dropdowns" key must match the one in Describe.
            context.Feature("Dropdowns", feature => feature.Enabled().Position(12));
        }
    }
}
