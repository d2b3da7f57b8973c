/*
 * Offers "media.less" as an Import feature in Components: Misc with enabled-by-default settings.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Media : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Carries 999, the largest number any Components: Misc feature passes here (the others
            // pass 998, 995 and 994).
            context.Describe("Media", feature => feature.IsType("Import")
                                                        .WithDisplayName("Media")
                                                        .WithCategory(FeatureCategories.ComponentsMisc, 999)
                                                        .WithAction(cntxt => new[] { "media.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Position 28, the lowest among the Components: Misc features' defaults.
            context.Feature("Media", feature => feature.Enabled().Position(28));
        }
    }
}
