/*
 * Registers "mixins.less" as an Import feature in Core variables and mixins and gives it defaults.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Mixins : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The action ignores the context and returns only this file name.
            context.Describe("Mixins", feature => feature.IsType("Import")
                                                         .WithDisplayName("Mixins")
                                                         .WithCategory(FeatureCategories.CoreVariablesAndMixins, 999)
                                                         .WithAction(cntxt => new[] { "mixins.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Position 3 is the smallest default position among these features.
            context.Feature("Mixins", feature => feature.Enabled().Position(3));
        }
    }
}
