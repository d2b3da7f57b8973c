/*
 * Registers "pager.less" as an Import feature in Components: Nav and supplies its default
 * settings.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Pager : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // 996 is the smallest number passed with Components: Nav here.
            context.Describe("Pager", feature => feature.IsType("Import")
                                                        .WithDisplayName("Pager")
                                                        .WithCategory(FeatureCategories.ComponentsNav, 996)
                                                        .WithAction(cntxt => new[] { "pager.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Position 23, one after Pagination's 22; the "Pager" key matches Describe.
            context.Feature("Pager", feature => feature.Enabled().Position(23));
        }
    }
}
