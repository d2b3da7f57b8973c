/*
 * Declares Breadcrumbs as an importable navigation component and sets its default to enabled, at
 * position 21. The key "Breadcrumbs" links both methods.
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

namespace Bootstrap.Features {
    public class Breadcrumbs : IBootstrapFeature, IBootstrapDefaults, IDependency {
        public void Describe(FeatureDescriptionContext context) {
            context.Describe("Breadcrumbs", feature => feature
                .IsType("Import")
                .WithDisplayName("Breadcrumbs")
                .WithCategory(FeatureCategories.ComponentsNav, 998)
                .WithAction(cntxt => new[] { "breadcrumbs.less" })
            );
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Breadcrumbs", feature => feature.Enabled().Position(21));
        }
    }
}
