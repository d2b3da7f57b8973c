/*
 * Exposes "code.less" as an Import feature under Base CSS and sets it enabled at position 8 by
 * default.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Code : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // Passes 999 with the Base CSS category; the action always returns just the one file
            // name.
            context.Describe("Code", feature => feature.IsType("Import")
                                                       .WithDisplayName("Code")
                                                       .WithCategory(FeatureCategories.BaseCSS, 999)
                                                       .WithAction(cntxt => new[] { "code.less" }));
        }

        /// <summary>
        /// Constant 0.
        /// </summary>
        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Code", feature => feature.Enabled().Position(8));
        }
    }
}
