/*
 * Supplies the Accordion feature's description and its default setting to the Bootstrap theme.
 * Describe and Define both name it "Accordion", so renaming one key alone leaves the two keys
 * different.
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

namespace Bootstrap.Features {
    public class Accordion : IBootstrapFeature, IBootstrapDefaults, IDependency {
        public void Describe(FeatureDescriptionContext context) {
            context.Describe("Accordion", feature => feature
                .IsType("Import")
                .WithDisplayName("Accordion")
                .WithCategory(FeatureCategories.ComponentsMisc, 996)
                .WithAction(cntxt => new[] { "accordion.less" })
            );
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Feature("Accordion", feature => feature.Enabled().Position(31));
        }
    }
}
