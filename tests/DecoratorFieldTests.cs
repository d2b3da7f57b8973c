/*
 * Tests the decorator field on a content type defined during the test: part "My Part" carries a
 * "Box" field of this type and is attached to "Page", and each test works on item 1. The facts
 * cover token replacement in Parameters on save, dropping Parameters when the HasParameters
 * setting is off, refusing tags outside HtmlTagDisplay, the display shape, the export and import
 * round trip, export of an item without stored values, and the field-settings editor events. The
 * asserts read saved values back through the field object that NewField returns.
 */
using System.Linq;
using System.Xml.Linq;
using Contrib.DecoratorField.Fields;
using Contrib.DecoratorField.Settings;
using Contrib.DecoratorField.ViewModels;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.MetaData.Builders;
using Xunit;

namespace Site.Tests {
    public class DecoratorFieldTests {
        /// <summary>
        /// The field is added to the part before the part is attached to the type and an item is
        /// created, so the new Page item carries it; the single DecoratorField on that item is
        /// returned.
        /// </summary>
        private static DecoratorField NewField(TestHost host, bool hasParameters) {
            var definitions = host.Resolve<IContentDefinitionManager>();
            // The part name contains a space, and the form keys and export elements use "My_Part"
            // in its place.
            definitions.AlterPartDefinition("My Part", part => part.WithField("Box", f => f.OfType("DecoratorField")
                .WithSetting("DecoratorFieldSettings.HasParameters", hasParameters.ToString())));
            definitions.AlterTypeDefinition("Page", type => type.WithPart("My Part"));
            return host.Create("Page").Parts.SelectMany(p => p.Fields).OfType<DecoratorField>().Single();
        }

        /// <summary>
        /// Posts a tag, parameters and the CSS class "boxed" for item 1 and returns the single
        /// editor shape from the update.
        /// </summary>
        private static dynamic Save(TestHost host, DecoratorField field, string tag, string parameters) {
            var updater = new FormUpdater("My_Part.Box.HtmlTag", tag, "My_Part.Box.Parameters", parameters, "My_Part.Box.CssClass", "boxed");
            var item = host.Content.Get(1);
            return TestHost.Single(host.Content.UpdateEditor(item, updater));
        }

        [Fact]
        public void Saving_replaces_the_tokens_in_the_parameters() {
            using (var host = new TestHost()) {
                var field = NewField(host, true);
                // The tokens resolve to the item's id, type and field name, so
                // "id-{content-item-id} {content-type} {field-name}" is saved as "id-1 Page Box".
                var editor = Save(host, field, "span", "id-{content-item-id} {content-type} {field-name}");

                Assert.Equal("span", field.HtmlTag);
                Assert.Equal("id-1 Page Box", field.Parameters);
                Assert.Equal("boxed", field.CssClass);
                Assert.Equal("EditorTemplate", editor.Metadata.Type);
                Assert.Equal("My_Part.Box", editor.Prefix);
                // The editor's view model holds the tag as an HtmlTagDisplay value, not as a
                // string.
                Assert.Equal(HtmlTagDisplay.span, ((DecoratorFieldViewModel)editor.Model).HtmlTag);
            }
        }

        [Fact]
        public void Parameters_are_dropped_when_the_settings_turn_them_off() {
            using (var host = new TestHost()) {
                var field = NewField(host, false);
                Save(host, field, "div", "id-{content-item-id}");
                // With HasParameters off, Parameters is saved as an empty string, neither the
                // posted text nor null.
                Assert.Equal("", field.Parameters);
            }
        }

        [Fact]
        public void An_unknown_tag_is_not_saved_and_the_editor_falls_back_to_div() {
            using (var host = new TestHost()) {
                var field = NewField(host, true);
                // "blink" is not a member of HtmlTagDisplay, so the stored tag starts out of
                // range.
                field.HtmlTag = "blink";
                var editor = Save(host, field, "marquee", "x");

                // "marquee" is not a member either, so it is not saved and "blink" stays; because
                // the stored value does not parse, the editor model falls back to div.
                Assert.Equal("blink", field.HtmlTag);
                Assert.Equal(HtmlTagDisplay.div, ((DecoratorFieldViewModel)editor.Model).HtmlTag);
            }
        }

        [Fact]
        public void The_display_shape_carries_the_stored_values() {
            using (var host = new TestHost()) {
                var field = NewField(host, true);
                field.HtmlTag = "span";
                field.CssClass = "c";
                var shape = TestHost.Single(host.Content.BuildDisplay(host.Content.Get(1)));

                // The display shape has type Fields_Contrib_Decorator and is named after the
                // field.
                Assert.Equal("Fields_Contrib_Decorator", shape.Metadata.Type);
                Assert.Equal("Box", shape.Name);
                Assert.Equal("span", shape.HtmlTag);
                Assert.Equal("c", shape.CssClass);
            }
        }

        [Fact]
        public void Exported_values_import_into_a_new_item() {
            using (var host = new TestHost()) {
                var field = NewField(host, true);
                // Stored in upper case so the export can be seen to write the tag in lower case.
                field.HtmlTag = "SPAN";
                field.Parameters = "p";
                field.CssClass = "c";
                var element = host.Content.Export(host.Content.Get(1));
                Assert.Equal("span", element.Element("My_Part.Box").Attribute("HtmlTag").Value);

                // With the CssClass attribute removed before import, the imported CssClass is null
                // rather than empty.
                element.Element("My_Part.Box").Attribute("CssClass").Remove();
                var imported = host.Content.Import(element).Parts.SelectMany(p => p.Fields).OfType<DecoratorField>().Single();
                Assert.Equal("span", imported.HtmlTag);
                Assert.Equal("p", imported.Parameters);
                Assert.Null(imported.CssClass);
            }
        }

        [Fact]
        public void An_item_without_the_field_values_exports_the_div_fallback_and_does_not_stop_the_others() {
            using (var host = new TestHost()) {
                var field = NewField(host, true);
                field.HtmlTag = "span";
                field.Parameters = "p";
                field.CssClass = "c";
                // Imports a second Page whose element has only an Id, so its field has no stored
                // values.
                host.Content.Import(new XElement("Page", new XAttribute("Id", 900)));

                // ToLookup splits the exports: true holds item 1, false holds the imported item.
                var exported = host.Content.List().Select(host.Content.Export).ToLookup(e => (string)e.Attribute("Id") == "1");
                Assert.Equal(new[] { "span", "p", "c" }, new[] { "HtmlTag", "Parameters", "CssClass" }.Select(a => (string)exported[true].Single().Element("My_Part.Box").Attribute(a)));
                // The item without values exports HtmlTag as "div", and item 1 above still exports
                // all three stored values.
                Assert.Equal("div", (string)exported[false].Single().Element("My_Part.Box").Attribute("HtmlTag"));
            }
        }

        [Fact]
        public void The_settings_editor_is_offered_and_saved_only_for_decorator_fields() {
            using (var host = new TestHost()) {
                var field = NewField(host, true);
                var events = host.Resolve<DecoratorFieldEditorEvents>();
                // For a decorator field definition the settings editor template is
                // DecoratorFieldSettings.
                Assert.Equal("DefinitionTemplates/DecoratorFieldSettings", events.PartFieldEditor(field.PartFieldDefinition).Single().TemplateName);

                var builder = new ContentPartFieldDefinitionBuilder(field.PartFieldDefinition);
                // Settings keys use the "DecoratorFieldSettings." prefix; "br" binds to
                // HtmlTagDisplay.br.
                var updater = new FormUpdater("DecoratorFieldSettings.HtmlTag", "br", "DecoratorFieldSettings.HasParameters", "false", "DecoratorFieldSettings.CssClass", "x");
                Assert.Single(events.PartFieldEditorUpdate(builder, updater));
                var settings = builder.Build().Settings.GetModel<DecoratorFieldSettings>();
                Assert.Equal(HtmlTagDisplay.br, settings.HtmlTag);
                Assert.False(settings.HasParameters);
                Assert.Equal("x", settings.CssClass);

                // The same definition retyped as TextField gets no settings editor result, so
                // nothing is saved for other field types.
                var other = new ContentPartFieldDefinitionBuilder(field.PartFieldDefinition).OfType("TextField");
                Assert.Empty(events.PartFieldEditorUpdate(other, updater));
            }
        }
    }
}
