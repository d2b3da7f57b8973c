/*
 * Registers the theme's stylesheet and its scripts with the resource manager, so views can require
 * each one by its name instead of by file path.
 */
using Orchard;
using Orchard.UI.Resources;

namespace Bootstrap {
    public class ResourceManifest : IResourceManifestProvider {
        private readonly IOrchardServices _services;

        public ResourceManifest(IOrchardServices services) {
            _services = services;
        }

        public void BuildManifests(ResourceManifestBuilder builder) {
            // One manifest holds every definition below; the names given here are the keys views
            // use when requiring these resources.
            var manifest = builder.Add();

            // The second URL is the debug variant, used when resources are served in debug mode;
            // BuildToFile in the build service writes bootstrap.css.
            manifest.DefineStyle("bootstrap").SetUrl("bootstrap.css", "bootstrap.debug.css");

            manifest.DefineScript("site").SetUrl("site.js");
            // Each plugin is its own named script with no declared dependencies, so a page can
            // require only the plugins it uses without pulling in the others.
            manifest.DefineScript("bootstrap.alert").SetUrl("bootstrap-alert.js");
            manifest.DefineScript("bootstrap.button").SetUrl("bootstrap-button.js");
            manifest.DefineScript("bootstrap.carousel").SetUrl("bootstrap-carousel.js");
            manifest.DefineScript("bootstrap.collapse").SetUrl("bootstrap-collapse.js");
            manifest.DefineScript("bootstrap.dropdown").SetUrl("bootstrap-dropdown.js");
            manifest.DefineScript("bootstrap.modal").SetUrl("bootstrap-modal.js");
            manifest.DefineScript("bootstrap.popover").SetUrl("bootstrap-popover.js");
            manifest.DefineScript("bootstrap.scrollspy").SetUrl("bootstrap-scrollspy.js");
            manifest.DefineScript("bootstrap.tab").SetUrl("bootstrap-tab.js");
            manifest.DefineScript("bootstrap.tooltip").SetUrl("bootstrap-tooltip.js");
            manifest.DefineScript("bootstrap.transition").SetUrl("bootstrap-transition.js");
            manifest.DefineScript("bootstrap.typeahead").SetUrl("bootstrap-typeahead.js");
        }
    }
}
