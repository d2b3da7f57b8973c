/*
 * Registers a shape named Table with Orchard and renders it as HTML written straight to the output
 * writer. Discover gives each new Table shape a default tag and empty header, row class and row
 * attribute collections. The Table method then writes the opening table tag, a head row with one
 * th per header string and a body with one row per item, each row filled by Display, before
 * closing the table. Every tag is built through GetTagBuilder, which applies attributes, then
 * classes, then the id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Orchard;
using Orchard.DisplayManagement;
using Orchard.DisplayManagement.Descriptors;
using Orchard.DisplayManagement.Shapes;
using Orchard.DisplayManagement.Implementation;

namespace So.CustomShapes {
    public class TableShape : IShapeTableProvider {

        /// <summary>
        /// The OnCreated callback sets these defaults on each Table shape as it is created.
        /// </summary>
        public void Discover(ShapeTableBuilder builder) {
            //Shape descriptor
            builder.Describe("Table").OnCreated(created => {
                dynamic shape = created.Shape;
                shape.Tag = "table";
                // These start empty, so a Table given no headers, row classes or row attributes
                // still renders a head row with no cells and plain rows.
                shape.ItemClasses = new List<string>();
                shape.ItemHeaders = new List<string>();
                shape.ItemAttributes = new Dictionary<string, string>();
            });
        }

        [Shape]
        public void Table(
            dynamic Display,
            TextWriter Output,
            IEnumerable<dynamic> Items,
            IEnumerable<dynamic> TableHeadings,
            string Tag,
            string Id,
            IEnumerable<string> Classes,
            IDictionary<string, string> Attributes,
            IEnumerable<string> ItemClasses,
            IEnumerable<string> ItemHeaders,
            IDictionary<string, string> ItemAttributes
            ) {
            
            if (Items == null) return;

            int itemsCount = Items.Count();
            
            // With no items nothing is written, not even the table tag or head. The count is kept
            // so the body can tell which row is last.
            if (itemsCount < 1) return;
            
            // A null or empty Tag falls back to table.
            string tableTag = (String.IsNullOrEmpty(Tag)) ? "table" : Tag;

            //Build table tag
            var tableTagBuilder = GetTagBuilder(tableTag, Id, Classes, Attributes);

            //Write table tag
            Output.Write(tableTagBuilder.ToString(TagRenderMode.StartTag));

            //Write table head
            WriteTableThead(Output, ItemHeaders, "thead", "th", "tr");

            //Write table body
            WriteTableTbody(Output, Display, itemsCount, "tbody", Items, "tr", ItemClasses, ItemAttributes);

            //Write tag
            Output.Write(tableTagBuilder.ToString(TagRenderMode.EndTag));
        }

        
        /// <summary>
        /// Writes a single head row holding one cell per header string, each written as given
        /// between th tags.
        /// </summary>
        private void WriteTableThead(TextWriter Output, IEnumerable<string> ItemHeaders, string theadTagName, string thTagName, string itemTagName) {
            var theadTagBuilder = GetTagBuilder(theadTagName, "", null, null);

            //Write theadTagBuilder tag
            Output.Write(theadTagBuilder.ToString(TagRenderMode.StartTag));

            //Build item tag
            var itemTagBuilder = GetTagBuilder(itemTagName, "", null, null);

            //Write item tag
            Output.Write(itemTagBuilder.ToString(TagRenderMode.StartTag));

            foreach (var itemHeader in ItemHeaders) {
                var itemHeaderTagBuilder = GetTagBuilder(thTagName, "", null, null);

                //Write th tag
                Output.Write(itemHeaderTagBuilder.ToString(TagRenderMode.StartTag));
                Output.Write(itemHeader);
                Output.Write(itemHeaderTagBuilder.ToString(TagRenderMode.EndTag));
            }

            //Write item tag
            Output.Write(itemTagBuilder.ToString(TagRenderMode.EndTag));

            //Write theadTagBuilder tag
            Output.Write(theadTagBuilder.ToString(TagRenderMode.EndTag));
        }

        private void WriteTableTbody(TextWriter Output, dynamic Display, int count, string tBodyTagName, IEnumerable<dynamic> Items, string itemTagName, IEnumerable<string> ItemClasses, IDictionary<string, string> ItemAttributes) {
            //Build tbody tag
            var tBodyTagBuilder = GetTagBuilder(tBodyTagName, "", null, null);

            //Write tBodyTagBuilder tag
            Output.Write(tBodyTagBuilder.ToString(TagRenderMode.StartTag));

            //Write items inside tBodyTagBuilder tag
            int index = 0;
            // Every row shares the same ItemClasses and ItemAttributes, and rows get no id because
            // null is passed.
            foreach (dynamic item in Items) {
                //Build item tag
                var itemTagBuilder = GetTagBuilder(itemTagName, null, ItemClasses, ItemAttributes);
                // With three items, row 0 gets first and row 2 gets last. A single item gets both,
                // since 0 equals count - 1.
                if (index == 0)
                    itemTagBuilder.AddCssClass("first");

                if (index == count - 1)
                    itemTagBuilder.AddCssClass("last");

                Output.Write(itemTagBuilder.ToString(TagRenderMode.StartTag));
                // Each item is rendered through the Display helper, and its output is placed
                // inside its row.
                Output.Write(Display(item));
                Output.Write(itemTagBuilder.ToString(TagRenderMode.EndTag));

                index++;
            }

            //Write tBodyTagBuilder tag
            Output.Write(tBodyTagBuilder.ToString(TagRenderMode.EndTag));
        }

        /// <summary>
        /// Applies the attribute dictionary without overwriting, then each class, then the id when
        /// it is not blank.
        /// </summary>
        private static TagBuilder GetTagBuilder(string tagName, string id, IEnumerable<string> classes, IDictionary<string, string> attributes) {
            var tagBuilder = new TagBuilder(tagName);

            //Merge attributes
            tagBuilder.MergeAttributes(attributes, false);

            //Add classes
            {
                // Null classes count as none; the head, header cell and body tags pass null.
                var localClasses = classes ?? Enumerable.Empty<string>();
                foreach (var cssClass in localClasses) {
                    tagBuilder.AddCssClass(cssClass);
                }
            }

            //Add id
            if (!String.IsNullOrWhiteSpace(id)) {
                // MVC's GenerateId leaves an id that is already present, so an id key merged from
                // attributes wins over this argument.
                tagBuilder.GenerateId(id);
            }
            return tagBuilder;
        }
    }
}
