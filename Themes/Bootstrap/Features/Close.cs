/*
 * Offers "close.less" as an Import feature in the Components: common category and defines its
 * defaults.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Close : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The lambda ignores its context argument and returns a one-element array holding the
            // stylesheet name.
            context.Describe("Close", feature => feature.IsType("Import")
                                                         .WithDisplayName("Close")
                                                         .WithCategory(FeatureCategories.ComponentsCommon, 996)
                                                         .WithAction(cntxt => new[] { "close.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Uses the same "Close" key as Describe; enabled, at position 15.
            context.Feature("Close", feature => feature.Enabled().Position(15));
        }
    }
}
