/*
 * Registers Button Groups as a common component backed by button-groups.less and enables it by
 * default at position 17.
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

namespace Bootstrap.Features {
    public class ButtonGroups : IBootstrapFeature, IBootstrapDefaults, IDependency {
        public void Describe(FeatureDescriptionContext context) {
            // The key ButtonGroups has no space, while the display name below does; Define repeats
            // the key form, not the display name.
            context.Describe("ButtonGroups", feature => feature
                .IsType("Import")
                .WithDisplayName("Button Groups")
                .WithCategory(FeatureCategories.ComponentsCommon, 994)
                .WithAction(cntxt => new[] { "button-groups.less" })
            );
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("ButtonGroups", feature => feature.Enabled().Position(17));
        }
    }
}
