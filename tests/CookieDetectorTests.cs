/*
 * Checks the cookie-detection site settings through a TestHost: the editor sits in the site's
 * "login" editor group, a save in that group binds form values into the part and its record and
 * posts one notice, and a value that fails to bind posts an error notice. It also checks the table
 * the migration builds and the markup of the RadioButtonImageList helper. Each fact builds its own
 * host and disposes it at the end of its using block.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using Mod.CookieDetector.HtmlHelpers;
using Mod.CookieDetector.Models;
using Orchard.Data.Migration.Schema;
using Orchard.UI.Notify;
using Xunit;

namespace Site.Tests {
    public class CookieDetectorTests {
        /// <summary>
        /// Form keys are this prefix plus a property name, e.g. Prefix + "TopMessage" gives
        /// "CookieDetectionSettingsPart.TopMessage", which is the name the editor binds under.
        /// </summary>
        private const string Prefix = "CookieDetectionSettingsPart.";

        [Fact]
        public void The_settings_editor_shows_only_in_the_login_group_of_the_site() {
            using (var host = new TestHost()) {
                var site = host.Content.GetSite();
                // The site lists exactly one editor group, "login", while a LoginWidget item lists
                // none, so the group belongs to the site item alone.
                Assert.Equal(new[] { "login" }, host.Content.GetItemMetadata(site).EditorGroupInfo.Select(g => g.Id));
                Assert.Empty(host.Content.GetItemMetadata(host.Create("LoginWidget")).EditorGroupInfo);
                // Building the site editor without a group yields no shapes; only the "login"
                // group yields the settings template.
                Assert.Empty(TestHost.Types(host.Content.BuildEditor(site)));
                Assert.Equal("Parts/CookieDetectionSettingsPart", TestHost.Single(host.Content.BuildEditor(site, "login")).TemplateName);
            }
        }

        [Fact]
        public void Saving_stores_the_settings_and_notifies_success() {
            using (var host = new TestHost()) {
                var site = host.Content.GetSite();
                // FormUpdater takes alternating key and value strings.
                var updater = new FormUpdater(Prefix + "AlertCookieBlockers", "true", Prefix + "TopMessage", "Top", Prefix + "BottomMessage", "Bottom", Prefix + "Image", "/a.png");
                host.Content.UpdateEditor(site, updater, "login");

                var part = site.As<CookieDetectionSettingsPart>();
                Assert.True(part.AlertCookieBlockers);
                Assert.Equal("Top", part.TopMessage);
                // Image is read back from the repository row with the site's id, which shows the
                // value reached the stored record and not only the part in memory.
                Assert.Equal("/a.png", host.Resolve<Orchard.Data.IRepository<CookieDetectionSettingsPartRecord>>().Get(site.Id).Image);
                // Single requires that the save posted exactly one notice.
                var notice = host.Resolve<INotifier>().Take().Single();
                Assert.Equal(NotifyType.Information, notice.Type);
                Assert.Equal("CookieDetectionSettingsPart edited successfully", notice.Message.Text);
            }
        }

        [Fact]
        public void A_value_that_does_not_bind_notifies_an_error() {
            using (var host = new TestHost()) {
                // "maybe" cannot bind to the boolean AlertCookieBlockers, so the single notice
                // posted is an error and not the success message.
                host.Content.UpdateEditor(host.Content.GetSite(), new FormUpdater(Prefix + "AlertCookieBlockers", "maybe"), "login");
                Assert.Equal(NotifyType.Error, host.Resolve<INotifier>().Take().Single().Type);
            }
        }

        [Fact]
        public void The_migration_creates_the_settings_table() {
            using (var host = new TestHost()) {
                var table = host.Resolve<SchemaStore>().Tables["CookieDetectionSettingsPartRecord"];
                // Id comes first and the four settings follow in this order, so Columns[1] is
                // AlertCookieBlockers; its type is compared as the DbType name.
                Assert.Equal(new[] { "Id", "AlertCookieBlockers", "TopMessage", "BottomMessage", "Image" }, table.Columns.Select(c => c.Name));
                Assert.Equal(DbType.Boolean.ToString(), table.Columns[1].Type);
            }
        }

        /// <summary>
        /// Minimal view model, so the expression m =&gt; m.Image gives the field name "Image".
        /// </summary>
        public class Model { public string Image { get; set; } }

        [Fact]
        public void The_image_list_renders_a_radio_and_a_linked_image_per_item() {
            var viewData = new ViewDataDictionary<Model>(new Model { Image = "/b.png" });
            // The helper needs a ViewContext with a writer and an HttpContext; both share one
            // ViewData, whose model holds "/b.png".
            var html = new HtmlHelper<Model>(new ViewContext { ViewData = viewData, Writer = new System.IO.StringWriter(), HttpContext = new System.Web.HttpContextWrapper(new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/", ""), new System.Web.HttpResponse(null))) }, new ViewPage { ViewData = viewData });
            var items = new[] { new SelectListItem { Text = "one", Value = "/a.png" }, new SelectListItem { Text = "two", Value = "/b.png" } };

            // The last two arguments become the image's width ("20") and height ("10"), as the
            // asserts below show.
            var markup = html.RadioButtonImageList(m => m.Image, items, "20", "10").ToHtmlString();

            // Each item renders as a radio whose id is the field name, "_" and the value, followed
            // by a link whose class is the item's Text and whose href is its Value; all items sit
            // in one div.
            Assert.StartsWith("<div><input id=\"Image_/a.png\" name=\"Image\" type=\"radio\" value=\"/a.png\" /><a class=\"one\" href=\"/a.png\"><img", markup);
            // Only the radio whose value equals the model's Image, "/b.png", is checked.
            Assert.Contains("<input checked=\"checked\" id=\"Image_/b.png\" name=\"Image\" type=\"radio\" value=\"/b.png\" />", markup);
            Assert.Contains("height=\"10\"", markup);
            Assert.Contains("src=\"/b.png\" width=\"20\"", markup);
            Assert.EndsWith("</a></div>", markup);
        }
    }
}
