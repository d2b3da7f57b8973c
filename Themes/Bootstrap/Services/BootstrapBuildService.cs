/*
 * Assembles the theme's stylesheet from its enabled features and compiles it with dotless. Build
 * lets every feature builder register its named builder. It then walks the enabled features in
 * position order. For each feature it appends the text from the builder that matches the feature's
 * FeatureType, and it compiles the joined LESS source to CSS. BuildToFile writes that CSS to
 * bootstrap.css in the theme's Styles folder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bootstrap.Builders;
using DotLess.Services;
using Orchard;

namespace Bootstrap.Services {
    public class BootstrapBuildService : IBootstrapBuildService {
        private readonly IBootstrapSettingsService _settings;
        private readonly IEnumerable<IBootstrapFeatureBuilder> _buildProviders;
        private readonly ILessCompilerService _lessCompiler;

        public BootstrapBuildService(IBootstrapSettingsService settings, IEnumerable<IBootstrapFeatureBuilder> buildProviders, ILessCompilerService lessCompiler) {
            _settings = settings;
            _buildProviders = buildProviders;
            _lessCompiler = lessCompiler;
        }


        public string Build() {
            var buildContext = new BuilderDescriptionContext();
            _buildProviders.ToList().ForEach(x => x.Describe(buildContext));
            // Each configurator runs once on a fresh descriptor, so "Import" maps to its ready
            // builder function.
            var builders = buildContext.Builders.ToDictionary(x => x.Key, x => x.Value(new BuilderDescriptor()));

            // Features are ordered by the position the settings service stores for each name, so
            // the import order in the template follows that ordering.
            var features = _settings.EnabledFeatures().OrderBy(x => _settings.GetPosition(x.Name));

            var template = new StringBuilder();

            foreach (var feature in features) {
                // The indexer throws KeyNotFoundException when a feature names a type that no
                // provider described.
                var steps = builders[feature.FeatureType].Builder(_settings, feature).ToList();
                steps.ForEach(x => template.Append(x));
            }

            var raw = template.ToString();

            // The Styles folder path goes to the compiler together with the raw LESS source.
            return _lessCompiler.CompileString(raw, @"~/Themes/Bootstrap/Styles");
        }

        public bool BuildToFile() {
            var path = System.Web.Hosting.HostingEnvironment.MapPath(@"~/Themes/Bootstrap/Styles");
            // Joined with a backslash, so the target is the Styles folder path followed by
            // \bootstrap.css.
            var file = path + @"\bootstrap.css";

            // The stylesheet is built before FileMode.Create truncates an existing bootstrap.css, so a
            // failing Build leaves the old file in place; the writer closes the file even on failure.
            var css = Build();
            var f = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            using (var stream = new System.IO.StreamWriter(f)) {
                stream.Write(css);
                stream.Flush();
                stream.Close();
            }
            // Returns true whenever it finishes; a failure surfaces as an exception, not as false.
            return true;
        }
    }
}
