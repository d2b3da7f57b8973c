/*
 * Makes "labels-badges.less" an Import feature under Components: Misc, enabled by default at
 * position 29.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class LabelsBadges : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The key has no space while the display name "Labels Badges" does; Define uses the
            // key.
            context.Describe("LabelsBadges", feature => feature.IsType("Import")
                                                               .WithDisplayName("Labels Badges")
                                                               .WithCategory(FeatureCategories.ComponentsMisc, 998)
                                                               .WithAction(cntxt => new[] { "labels-badges.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("LabelsBadges", feature => feature.Enabled().Position(29));
        }
    }
}
