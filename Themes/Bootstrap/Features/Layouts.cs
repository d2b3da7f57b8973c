/*
 * Registers "layouts.less" as an Import feature in Grid system and page structure and defines its
 * defaults.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Layouts : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Takes 998 in a category where Grid holds 999.
            context.Describe("Layouts", feature => feature.IsType("Import")
                                                          .WithDisplayName("Layouts")
                                                          .WithCategory(FeatureCategories.GridSystemAndPageStructure, 998)
                                                          .WithAction(cntxt => new[] { "layouts.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Enabled at position 6, next after Grid's 5, keyed by "Layouts" as in Describe.
            context.Feature("Layouts", feature => feature.Enabled().Position(6));
        }
    }
}
