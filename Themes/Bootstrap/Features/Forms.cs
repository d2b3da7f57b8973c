/*
 * Registers "forms.less" as a Base CSS Import feature and defaults it to enabled at position 9.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Forms : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Paired with 998 in Base CSS, where Code uses 999.
            context.Describe("Forms", feature => feature.IsType("Import")
                                                        .WithDisplayName("Forms")
                                                        .WithCategory(FeatureCategories.BaseCSS, 998)
                                                        .WithAction(cntxt => new[] { "forms.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Forms", feature => feature.Enabled().Position(9));
        }
    }
}
