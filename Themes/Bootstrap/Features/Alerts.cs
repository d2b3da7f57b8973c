/*
 * Describes the Alerts component and enables it by default at position 18, pairing the two methods
 * under the shared key "Alerts".
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

namespace Bootstrap.Features {
    public class Alerts : IBootstrapFeature, IBootstrapDefaults, IDependency {
        public void Describe(FeatureDescriptionContext context) {
            context.Describe("Alerts", feature => feature
                .IsType("Import")
                .WithDisplayName("Alerts")
                .WithCategory(FeatureCategories.ComponentsCommon, 993)
                .WithAction(cntxt => new[] { "alerts.less" })
            );
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Alerts", feature => feature.Enabled().Position(18));
        }
    }
}
