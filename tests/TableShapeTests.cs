/*
 * Renders the "Table" shape through a DisplayHelper built from the shape table providers and
 * compares the HTML. The facts check the header row, row classes, HTML encoding of items, empty
 * output for no items, and the Tag override with its fallback to table.
 */
using System.Collections.Generic;
using Orchard.DisplayManagement;
using Orchard.DisplayManagement.Descriptors;
using Xunit;

namespace Site.Tests {
    public class TableShapeTests {
        /// <summary>
        /// Creates the shape with the given items, adds one "Name" header and the "row" class for
        /// every row, sets id, classes and a data attribute, then renders it.
        /// </summary>
        private static string Render(TestHost host, params object[] items) {
            dynamic table = host.Resolve<IShapeFactory>().Create("Table", new Dictionary<string, object> { { "Items", items } });
            table.ItemHeaders.Add("Name");
            table.ItemClasses.Add("row");
            table.Id = "list";
            table.Classes = new[] { "items" };
            table.Attributes = new Dictionary<string, string> { { "data-x", "1" } };
            return new DisplayHelper(null, null, host.Resolve<IEnumerable<IShapeTableProvider>>()).Render(table).ToHtmlString();
        }

        [Fact]
        public void Items_render_as_rows_under_a_header_row() {
            using (var host = new TestHost()) {
                // Attributes come out as class, data-x, id; the first row adds "first", the last
                // adds "last", and "<c>" is HTML-encoded.
                Assert.Equal("<table class=\"items\" data-x=\"1\" id=\"list\"><thead><tr><th>Name</th></tr></thead><tbody>"
                    + "<tr class=\"first row\">a</tr><tr class=\"row\">b</tr><tr class=\"last row\">&lt;c&gt;</tr></tbody></table>",
                    Render(host, "a", "b", "<c>"));
            }
        }

        [Fact]
        public void One_item_is_both_first_and_last_and_no_items_render_nothing() {
            using (var host = new TestHost()) {
                // A single item gets both classes, written as "last first row".
                Assert.Contains("<tr class=\"last first row\">a</tr>", Render(host, "a"));
                // With no items nothing is written, not even the table element.
                Assert.Equal("", Render(host));
            }
        }

        [Fact]
        public void The_tag_can_be_changed_and_an_empty_tag_falls_back_to_table() {
            using (var host = new TestHost()) {
                dynamic table = host.Resolve<IShapeFactory>().Create("Table", new Dictionary<string, object> { { "Items", new[] { "a" } }, { "Tag", "div" } });
                var display = new DisplayHelper(null, null, host.Resolve<IEnumerable<IShapeTableProvider>>());
                // Tag "div" replaces the element name but keeps the inner thead structure.
                Assert.StartsWith("<div><thead>", display.Render(table).ToHtmlString());
                // An empty Tag renders as table again; this shape has no classes or attributes, so
                // the tag is bare.
                table.Tag = "";
                Assert.StartsWith("<table><thead>", display.Render(table).ToHtmlString());
            }
        }
    }
}
