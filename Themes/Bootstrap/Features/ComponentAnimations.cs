/*
 * Makes "component-animations.less" an Import feature in Components: common, enabled by default at
 * position 14.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class ComponentAnimations : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The key "ComponentAnimations" has no space, unlike the display name "Component
            // Animations"; Define must use the key form.
            context.Describe("ComponentAnimations", feature => feature.IsType("Import")
                                                                      .WithDisplayName("Component Animations")
                                                                      .WithCategory(FeatureCategories.ComponentsCommon, 997)
                                                                      .WithAction(cntxt => new[] { "component-animations.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("ComponentAnimations", feature => feature.Enabled().Position(14));
        }
    }
}
