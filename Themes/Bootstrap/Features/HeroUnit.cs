/*
 * Registers "hero-unit.less" as a Components: Misc Import feature and sets its defaults.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class HeroUnit : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The key "HeroUnit" differs from the display name "Hero Unit"; Define refers to the
            // key.
            context.Describe("HeroUnit", feature => feature.IsType("Import")
                                                           .WithDisplayName("Hero Unit")
                                                           .WithCategory(FeatureCategories.ComponentsMisc, 994)
                                                           .WithAction(cntxt => new[] { "hero-unit.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Enabled by default at position 33, the highest default position among these
            // features.
            context.Feature("HeroUnit", feature => feature.Enabled().Position(33));
        }
    }
}
