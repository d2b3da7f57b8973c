/*
 * Exposes "grid.less" as an Import feature in the Grid system and page structure category, with
 * enabled defaults.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Grid : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Layouts shares this category with 998; Grid carries 999.
            context.Describe("Grid", feature => feature.IsType("Import")
                                                       .WithDisplayName("Grid")
                                                       .WithCategory(FeatureCategories.GridSystemAndPageStructure, 999)
                                                       .WithAction(cntxt => new[] { "grid.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Enabled at position 5, under the same "Grid" key as Describe.
            context.Feature("Grid", feature => feature.Enabled().Position(5));
        }
    }
}
