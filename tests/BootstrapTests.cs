/*
 * Tests the Bootstrap theme module. It covers the admin pages for settings, features, variables,
 * import and export, the settings service that stores overrides on top of defaults, the LESS
 * stylesheet build, the admin menu, the resource manifest, zone classification, migrations and the
 * served site. Most tests run in a TestHost and call AdminController directly with a posted form
 * built from name and value pairs. Two tests start a RunningSite and go through HTTP. The Settings
 * and Admin helpers resolve the settings service from a new lifetime scope on each call, so reads
 * after a post use a different service instance from the one that saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Xml.Linq;
using Autofac;
using Bootstrap;
using Bootstrap.Controllers;
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;
using Orchard.Data;
using Orchard.Data.Migration;
using Orchard.Data.Migration.Schema;
using Orchard.UI.Navigation;
using Orchard.UI.Notify;
using Orchard.UI.Resources;
using Xunit;

namespace Site.Tests {
    public class BootstrapTests {
        /// <summary>
        /// Only InputStream is overridden, which is what import reads. The text is encoded as UTF-8
        /// bytes.
        /// </summary>
        private class UploadedFile : HttpPostedFileBase {
            private readonly Stream _stream;
            public UploadedFile(string text) { _stream = new MemoryStream(Encoding.UTF8.GetBytes(text)); }
            public override Stream InputStream { get { return _stream; } }
        }

        /// <summary>Records rebuilds instead of writing the site's stylesheet.</summary>
        private class RecordingBuilder : IBootstrapBuildService {
            public int Builds;
            public string Build() { return ""; }
            /// <summary>
            /// Always reports success and counts the call. Build returns an empty string and is not
            /// counted.
            /// </summary>
            public bool BuildToFile() { Builds++; return true; }
        }

        /// <summary>A setting with choices, which the theme itself does not describe.</summary>
        private class ChoiceSetting : IBootstrapSetting, IBootstrapDefaults {
            public int Priority { get { return 0; } }
            public void Describe(SettingDescriptionContext context) {
                // Gives navbarStyle the two choices light and dark, in the Bootstrap settings
                // category at position 9.
                context.Describe("navbarStyle", s => { s.Choices = new[] { "light", "dark" }; return s.WithCategory(Bootstrap.Settings.SettingCategories.BootstrapSettings, 9); });
            }
            /// <summary>
            /// The default for navbarStyle is light.
            /// </summary>
            public void Define(BootstrapDefaultSettingsContext context) { context.Setting("navbarStyle", s => s.WithValue("light")); }
        }

        private static IBootstrapSettingsService Settings(TestHost host) { return host.Container.BeginLifetimeScope().Resolve<IBootstrapSettingsService>(); }

        /// <summary>A service over the site's stores that describes the choice setting and the given variables, with the given defaults.</summary>
        private static IBootstrapSettingsService ChoiceSettings(TestHost host, IBootstrapVariable[] variables, IBootstrapDefaults[] defaults) {
            // Built by hand with no features and ChoiceSetting as the only setting describer, but
            // over the three repositories the host resolves. Each instance therefore reads what an
            // earlier instance stored.
            return new BootstrapSettingsService(host.Resolve<IRepository<BootstrapFeatureRecord>>(), host.Resolve<IRepository<BootstrapVariableRecord>>(),
                host.Resolve<IRepository<BootstrapSettingRecord>>(), new IBootstrapFeature[0], variables, new IBootstrapSetting[] { new ChoiceSetting() }, defaults);
        }

        /// <summary>
        /// Tests pass a null builder for actions that only render or import. The form is read in
        /// pairs, so "fluidLayout", "true,false" becomes one field fluidLayout=true,false.
        /// </summary>
        private static AdminController Admin(TestHost host, RecordingBuilder builder, params string[] form) {
            return Admin(host, host.Container.BeginLifetimeScope().Resolve<IBootstrapSettingsService>(), builder, form);
        }

        private static AdminController Admin(TestHost host, IBootstrapSettingsService settings, RecordingBuilder builder, params string[] form) {
            var values = new NameValueCollection();
            // The form must have an even length: with an odd count, form[i + 1] indexes past the
            // end.
            for (var i = 0; i < form.Length; i += 2) values.Add(form[i], form[i + 1]);
            var controller = new AdminController(host.Resolve<IOrchardServices>(), settings, builder);
            // The controller reads the posted values from this StubHttpContext. The route data is
            // empty.
            controller.ControllerContext = new ControllerContext(new StubHttpContext(form: values), new RouteData(), controller);
            return controller;
        }

        /// <summary>
        /// Single fails the test unless Take returns exactly one notification.
        /// </summary>
        private static string Notice(TestHost host) { return host.Resolve<INotifier>().Take().Single().Message.Text; }

        [Fact]
        public void Settings_page_lists_the_switches_and_saving_stores_changes_and_rebuilds() {
            using (var host = new TestHost()) {
                var model = (ILookup<string, SettingValueViewModel>)((ViewResult)Admin(host, null).Settings()).Model;
                // Settings are grouped by category, and Bootstrap Settings must list fluidLayout
                // then fixedNavbar and nothing else.
                Assert.Equal(new[] { "fluidLayout", "fixedNavbar" }, model["Bootstrap Settings"].Select(s => s.Name));

                var builder = new RecordingBuilder();
                // Both fields are posted as true,false. fluidLayout then reads true, while
                // fixedNavbar ends up with no stored record at all.
                Admin(host, builder, "fluidLayout", "true,false", "fixedNavbar", "true,false").PostSettings();
                // One post causes exactly one rebuild.
                Assert.Equal(1, builder.Builds);
                Assert.Equal("Settings Saved", Notice(host));
                Assert.Equal("true", Settings(host).GetSetting("fluidLayout"));
                Assert.Empty(host.Resolve<IRepository<BootstrapSettingRecord>>().Table.Where(r => r.Name == "fixedNavbar"));
            }
        }

        [Fact]
        public void A_choice_outside_the_choices_keeps_the_stored_value() {
            using (var host = new TestHost()) {
                // Each call builds a new service over the shared repositories, with ChoiceSetting
                // supplying the default light.
                Func<IBootstrapSettingsService> settings = () => ChoiceSettings(host, new IBootstrapVariable[0], new IBootstrapDefaults[] { new ChoiceSetting() });
                Admin(host, settings(), new RecordingBuilder(), "navbarStyle", "dark").PostSettings();
                // neon is not one of the choices, so after this post the value stays dark. It
                // neither changes nor resets to light.
                Admin(host, settings(), new RecordingBuilder(), "navbarStyle", "neon").PostSettings();
                Assert.Equal("dark", settings().GetSetting("navbarStyle"));
            }
        }

        [Fact]
        public void Features_page_lists_the_features_by_category_and_ignores_unparseable_input() {
            using (var host = new TestHost()) {
                var model = (ILookup<string, FeatureViewModel>)((ViewResult)Admin(host, null).Features()).Model;
                // There are 34 features across all categories, and the first category in order is
                // CSS Reset.
                Assert.Equal(34, model.SelectMany(c => c).Count());
                Assert.Equal("CSS Reset", model.First().Key);

                // Posts every feature as true,false. Then Wells is set to plain false and Tables
                // to off, which does not parse as a boolean.
                var form = model.SelectMany(c => c).SelectMany(f => new[] { f.Name, "true,false" }).ToList();
                form[form.IndexOf("Wells") + 1] = "false";
                form[form.IndexOf("Tables") + 1] = "off";
                Admin(host, new RecordingBuilder(), form.ToArray()).PostFeatures();
                Assert.Equal("Settings Saved", Notice(host));
                Assert.False(Settings(host).IsEnabled("Wells"));
                // Wells turns off. Tables stays enabled because its unparseable value is ignored
                // rather than read as false.
                Assert.True(Settings(host).IsEnabled("Tables"));
            }
        }

        [Fact]
        public void Variables_page_lists_by_section_and_an_empty_or_default_value_resets_the_override() {
            using (var host = new TestHost()) {
                var model = (ILookup<string, VariableValueViewModel>)((ViewResult)Admin(host, null).Variables()).Model;
                // There are 155 variables, and the Grays section starts with black, then
                // grayDarker.
                Assert.Equal(155, model.SelectMany(s => s).Count());
                Assert.Equal(new[] { "black", "grayDarker" }, model["Grays"].Take(2).Select(v => v.Name));

                // Every variable is posted with its current value, so only the values changed
                // below differ.
                var form = model.SelectMany(s => s).SelectMany(v => new[] { v.Name, v.Value }).ToList();
                form[form.IndexOf("linkColor") + 1] = "#ff0000";
                Admin(host, new RecordingBuilder(), form.ToArray()).PostVariables();
                Assert.Equal("#ff0000", Settings(host).GetValue("linkColor"));

                form[form.IndexOf("linkColor") + 1] = "";
                Admin(host, new RecordingBuilder(), form.ToArray()).PostVariables();
                // An empty value puts linkColor back to its default #08c and leaves no variable
                // rows at all.
                Assert.Equal("#08c", Settings(host).GetValue("linkColor"));
                Assert.Empty(host.Resolve<IRepository<BootstrapVariableRecord>>().Table);

                // Setting a value equal to the default also stores no row.
                Settings(host).SetValue("linkColor", "#08c");
                Assert.Empty(host.Resolve<IRepository<BootstrapVariableRecord>>().Table);
            }
        }

        [Fact]
        public void Export_lists_everything_and_import_applies_it_skipping_entries_without_name_or_value() {
            using (var host = new TestHost()) {
                var export = (FileStreamResult)Admin(host, null).Export();
                Assert.Equal("bootstrap.xml", export.FileDownloadName);
                var document = XDocument.Load(export.FileStream);
                // The export holds 2 settings, 34 features and 155 variables, the same counts the
                // pages list.
                Assert.Equal(new[] { 2, 34, 155 }, new[] { "setting", "feature", "variable" }.Select(n => document.Descendants(n).Count()));

                document.Descendants("setting").Single(e => (string)e.Attribute("name") == "fluidLayout").SetAttributeValue("value", "true");
                document.Descendants("feature").Single(e => (string)e.Attribute("name") == "Wells").SetAttributeValue("enabled", "False");
                document.Descendants("variable").Single(e => (string)e.Attribute("name") == "white").SetAttributeValue("value", "#fefefe");
                // Adds one variable with only a name and one with only a value. Import must skip
                // both, so gray keeps its default #555.
                document.Root.Element("variables").Add(new XElement("variable", new XAttribute("name", "gray")), new XElement("variable", new XAttribute("value", "#000")));
                Admin(host, null).PostImport(new UploadedFile(document.ToString()));

                Assert.Equal("Import Complete.", Notice(host));
                var settings = Settings(host);
                Assert.Equal("true", settings.GetSetting("fluidLayout"));
                Assert.False(settings.IsEnabled("Wells"));
                Assert.Equal("#fefefe", settings.GetValue("white"));
                Assert.Equal("#555", settings.GetValue("gray"));
                // Only Wells and white differ from their defaults, so there are two override rows
                // across the feature and variable tables. The setting table is not counted.
                Assert.Equal(2, host.Resolve<IRepository<BootstrapVariableRecord>>().Table.Count() + host.Resolve<IRepository<BootstrapFeatureRecord>>().Table.Count());

                // Posting no file redirects back to the Import action with a notice instead of
                // throwing.
                Assert.Equal("Import", ((RedirectToRouteResult)Admin(host, null).PostImport(null)).RouteValues["action"]);
                Assert.Equal("Choose a file to import.", Notice(host));
            }
        }

        [Fact]
        public void A_setting_or_variable_with_no_value_is_exported_without_one_and_import_skips_it() {
            using (var host = new TestHost()) {
                // Black is registered but no defaults are given, so both navbarStyle and black
                // have no value. The export writes them with a name attribute only.
                Func<IBootstrapSettingsService> settings = () => ChoiceSettings(host, new IBootstrapVariable[] { new Bootstrap.Variables.Black() }, new IBootstrapDefaults[0]);
                var document = settings().Export();
                Assert.Equal(new[] { "navbarStyle", "black" }, document.Descendants().Where(e => e.Attribute("name") != null && e.Attribute("value") == null).Select(e => (string)e.Attribute("name")));

                // Importing those value-less entries leaves black without a value and stores no
                // setting row.
                settings().Import(document);
                Assert.Null(settings().GetValue("black"));
                Assert.Empty(host.Resolve<IRepository<BootstrapSettingRecord>>().Table);
            }
        }

        [Fact]
        public void Going_back_to_the_defaults_takes_effect_at_once() {
            using (var host = new TestHost()) {
                var settings = Settings(host);
                // set changes one feature, one variable and one setting together. defaults checks
                // their default states: Wells on, linkColor #08c and fluidLayout false.
                Action<bool, string, string> set = (wells, linkColor, fluidLayout) => {
                    settings.SetFeature("Wells", wells);
                    settings.SetValue("linkColor", linkColor);
                    settings.SetSetting("fluidLayout", fluidLayout);
                };
                Action defaults = () => {
                    Assert.True(settings.IsEnabled("Wells"));
                    Assert.Equal("#08c", settings.GetValue("linkColor"));
                    Assert.Equal("false", settings.GetSetting("fluidLayout"));
                };
                set(false, "#f00", "true");
                set(true, "", "false");
                // Putting the default values back by hand, including an empty linkColor, must read
                // as the defaults at once on the same service instance.
                defaults();

                set(false, "#f00", "true");
                // The three Restore calls must have the same effect on the same instance, with no
                // new scope.
                settings.RestoreFeatureDefaults();
                settings.RestoreVariableDefaults();
                settings.RestoreSettingDefaults();
                defaults();
            }
        }

        [Fact]
        public void The_stylesheet_compiles_from_the_defaults_and_follows_features_and_variables() {
            using (var host = new TestHost()) {
                // Each build resolves a new service from a new scope, so it reads the features and
                // variables stored just before it.
                var css = host.Container.BeginLifetimeScope().Resolve<IBootstrapBuildService>().Build();
                Assert.Contains(".well {", css);
                Assert.Contains("color: #0088cc;", css);

                Settings(host).SetFeature("Wells", false);
                Settings(host).SetValue("linkColor", "#ff0000");
                css = host.Container.BeginLifetimeScope().Resolve<IBootstrapBuildService>().Build();
                Assert.DoesNotContain(".well {", css);
                Assert.Contains("color: #ff0000;", css);

                Settings(host).SetValue("linkColor", "darken(");
                // darken( is not valid LESS, so the build must throw InvalidOperationException
                // with a message containing Error.
                var error = Assert.Throws<InvalidOperationException>(() => host.Container.BeginLifetimeScope().Resolve<IBootstrapBuildService>().Build());
                Assert.Contains("Error", error.Message);
            }
        }

        [Fact]
        public void A_required_feature_stays_on() {
            using (var host = new TestHost()) {
                // The service knows only Reset and RequiringFeature. RequiringFeature's Needy
                // feature requires Reset, and its defaults mark Reset as disabled but required.
                var settings = new BootstrapSettingsService(new Repository<BootstrapFeatureRecord>(), new Repository<BootstrapVariableRecord>(), new Repository<BootstrapSettingRecord>(),
                    new IBootstrapFeature[] { new Bootstrap.Features.Reset(), new RequiringFeature() }, new IBootstrapVariable[0], new IBootstrapSetting[0],
                    new IBootstrapDefaults[] { new RequiringFeature() });
                settings.SetFeature("Reset", false);
                // Switching Reset off has no effect: a required feature reads as enabled.
                Assert.True(settings.IsEnabled("Reset"));
            }
        }

        private class RequiringFeature : IBootstrapFeature, IBootstrapDefaults {
            public int Priority { get { return 1; } }
            public void Describe(FeatureDescriptionContext context) {
                // Describes Needy as an Import-type feature that requires Reset.
                context.Describe("Needy", f => { f.RequiredFeatures = new[] { "Reset" }; return f.IsType("Import"); });
            }
            public void Define(BootstrapDefaultSettingsContext context) { context.Feature("Reset", f => f.Disabled().Required()); }
        }

        [Fact]
        public void The_admin_menu_links_the_five_pages() {
            using (var host = new TestHost()) {
                var builder = new NavigationBuilder();
                // Exactly one provider serves the admin menu. Its single top item, Appearance,
                // must list the five actions in this order.
                host.Resolve<IEnumerable<INavigationProvider>>().Single(p => p.MenuName == "admin").GetNavigation(builder);
                var appearance = builder.Build().Single();
                Assert.Equal("Appearance", appearance.Text.Text);
                Assert.Equal(new[] { "Settings", "Features", "Variables", "Import", "Export" }, appearance.Items.Select(i => (string)i.RouteValues["action"]));

                var routed = new Routes().GetRoutes().Select(d => ((Route)d.Route).Defaults).Where(d => (string)d["controller"] == "Admin");
                // Each menu item's action and area must match the defaults of some route whose
                // controller is Admin.
                Assert.All(appearance.Items, i => Assert.Contains(routed, d => (string)d["action"] == (string)i.RouteValues["action"] && (string)d["area"] == (string)i.RouteValues["area"]));
            }
        }

        [Fact]
        public void Every_resource_of_the_manifest_is_a_file_the_site_lays_out() {
            using (var host = new TestHost()) {
                var builder = new ResourceManifestBuilder { BasePath = "~/Themes/Bootstrap/" };
                host.Resolve<Bootstrap.ResourceManifest>().BuildManifests(builder);
                var manifest = builder.Manifests.Single();
                // In debug mode, the bootstrap style resolves to bootstrap.debug.css under the
                // base path.
                Assert.Equal("~/Themes/Bootstrap/Styles/bootstrap.debug.css", manifest.Styles["bootstrap"].ResolveUrl(true));
                // The folder three levels above the test binaries is taken as the root that holds
                // node_modules. Each script URL must exist either in the bootstrap2 package's js
                // folder or in the theme's Scripts folder.
                var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
                Assert.All(manifest.Scripts.Values, s => Assert.True(
                    File.Exists(Path.Combine(root, "node_modules/bootstrap2/js", s.Url)) || File.Exists(Path.Combine(root, "Themes/Bootstrap/Scripts", s.Url)), s.Url));
            }
        }

        [Fact]
        public void Classify_counts_the_zones_that_are_present() {
            dynamic layout = new Orchard.DisplayManagement.Shapes.Shape();
            layout.Content = "x";
            layout.AsideFirst = "y";
            // Counts the listed zones that are set on the shape: Content and AsideFirst are set
            // and AsideSecond is not, which gives zones-2. With none present, the result is the
            // empty string, not zones-0.
            Assert.Equal("zones-2", ShapeEvaluator.Classify(layout, "zones", "AsideFirst", "Content", "AsideSecond"));
            Assert.Equal("", ShapeEvaluator.Classify(layout, "zones", "AsideSecond"));
        }

        [Fact]
        public void The_theme_layout_loads_jQuery_from_the_site_before_the_bootstrap_scripts() {
            using (var site = new RunningSite()) {
                // Creates a ModalLoginWidget with an empty form. The returned address is turned
                // into the item's public page by replacing the edit path with the item path.
                var item = site.Post("/Admin/Contents/Create/ModalLoginWidget", "").Replace("/Admin/Contents/Edit/", "/Contents/Item/");
                var page = site.Get(new Uri(item).AbsolutePath);
                // Collects every script src in page order. The first must be the site's own
                // jQuery, and the modal plugin must be among them.
                var scripts = System.Text.RegularExpressions.Regex.Matches(page, "<script src=\"([^\"]+)\"").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
                Assert.Equal("/Scripts/jquery.js", scripts.First());
                Assert.Contains(scripts, s => s.Contains("/bootstrap-modal.js"));
                // Fetching that first script confirms it is jQuery 1.12.4.
                Assert.Contains("jQuery JavaScript Library v1.12.4", site.Get(scripts.First()));
            }
        }

        [Fact]
        public void A_save_whose_build_fails_keeps_the_previous_stylesheet() {
            using (var site = new RunningSite()) {
                // Saving the settings rebuilds the stylesheet, so the file exists with the wells
                // rules before the failing save.
                site.Post("/admin/bootstrap/settings", "fluidLayout=true%2Cfalse&fixedNavbar=true%2Cfalse");
                Assert.Contains(".well {", site.Get("/Themes/Bootstrap/Styles/bootstrap.css"));

                // Reposts every text field of the variables page with its current value,
                // HTML-decoded and escaped. The exception is linkColor, which is set to darken( so
                // the build fails.
                var form = System.Text.RegularExpressions.Regex.Matches(site.Get("/admin/bootstrap/variables"), "name=\"(\\w+)\" type=\"text\" value=\"([^\"]*)\"")
                    .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value + "=" +
                        Uri.EscapeDataString(m.Groups[1].Value == "linkColor" ? "darken(" : System.Net.WebUtility.HtmlDecode(m.Groups[2].Value)));
                Assert.Throws<System.Net.WebException>(() => site.Post("/admin/bootstrap/variables", string.Join("&", form)));
                // After the failed post, the stylesheet served from disk still has the wells
                // rules.
                Assert.Contains(".well {", site.Get("/Themes/Bootstrap/Styles/bootstrap.css"));
            }
        }

        [Fact]
        public void Migrations_create_the_three_tables_and_upgrade_from_versions_one_and_two() {
            using (var host = new TestHost()) {
                var fresh = host.Resolve<SchemaStore>().Tables;
                // A fresh install has these columns, in this order.
                Assert.Equal(new[] { "Id", "Name", "Value" }, fresh["BootstrapSettingRecord"].Columns.Select(c => c.Name));
                Assert.Equal(new[] { "Id", "Name", "Enabled" }, fresh["BootstrapFeatureRecord"].Columns.Select(c => c.Name));

                var old = new SchemaStore();
                var builder = new SchemaBuilder(old);
                // Recreates the version-one feature and variable tables, which have a LastChanged
                // column and no setting table.
                builder.CreateTable("BootstrapFeatureRecord", t => t.Column<int>("Id").Column<string>("Name").Column<bool>("Enabled").Column<DateTime>("LastChanged"));
                builder.CreateTable("BootstrapVariableRecord", t => t.Column<int>("Id").Column<string>("Name").Column<string>("Value").Column<DateTime>("LastChanged"));
                var migration = new Bootstrap.Migrations { SchemaBuilder = builder };
                // UpdateFrom1 must return 2 and UpdateFrom2 must return 3. After both, every
                // Bootstrap table of a fresh install, including the setting table, must exist in
                // the old store with the same column names in the same order.
                Assert.Equal(2, migration.UpdateFrom1());
                Assert.Equal(3, migration.UpdateFrom2());
                foreach (var table in fresh.Keys.Where(k => k.StartsWith("Bootstrap")))
                    Assert.Equal(fresh[table].Columns.Select(c => c.Name), old.Tables[table].Columns.Select(c => c.Name));
            }
        }
    }
}
