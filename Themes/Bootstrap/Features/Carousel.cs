/*
 * Registers "carousel.less" as an Import feature and gives it default settings.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Features {
    public class Carousel : IBootstrapFeature, IBootstrapDefaults {
        public void Describe(FeatureDescriptionContext context) {
            // The key "Carousel" is shared with Define; the action ignores its context argument
            // and always yields this single file name.
            context.Describe("Carousel", feature => feature.IsType("Import")
                                                            .WithDisplayName("Carousel")
                                                            .WithCategory(FeatureCategories.ComponentsMisc, 995)
                                                            .WithAction(cntxt => new[] { "carousel.less" }));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            // Enabled by default and placed at position 32.
            context.Feature("Carousel", feature => feature.Enabled().Position(32));
        }
    }
}
