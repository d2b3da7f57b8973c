/*
 * Describes the Buttons component, with stylesheet buttons.less, and defaults it to enabled at
 * position 16, against 17 for ButtonGroups.
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

namespace Bootstrap.Features {
    public class Buttons : IBootstrapFeature, IBootstrapDefaults, IDependency {
        public void Describe(FeatureDescriptionContext context) {
            context.Describe("Buttons", feature => feature
                .IsType("Import")
                .WithDisplayName("Buttons")
                .WithCategory(FeatureCategories.ComponentsCommon, 995)
                .WithAction(cntxt => new[] { "buttons.less" })
            );
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Buttons", feature => feature.Enabled().Position(16));
        }
    }
}
