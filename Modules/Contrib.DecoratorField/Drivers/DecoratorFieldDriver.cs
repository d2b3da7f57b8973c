/*
 * Stores, shows and edits a field holding an HTML tag name, a parameter string and a CSS class.
 * Display hands the stored values to a shape as they are. The two Editor methods bind a view model
 * under a prefix built from the part and field names, and on save replace tokens in the parameters
 * only when the field's settings enable them. The posting Editor always ends by calling the plain
 * Editor, so the form is rebuilt from the field after any update. Import and export use the same
 * prefix as the XML element name, with one attribute per value.
 */
using System;
using Contrib.DecoratorField.Fields;
using Contrib.DecoratorField.Settings;
using Contrib.DecoratorField.ViewModels;
using JetBrains.Annotations;
using Orchard;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;
using Orchard.ContentManagement.Handlers;
using Orchard.Localization;


namespace Contrib.DecoratorField.Drivers {
    [UsedImplicitly]
    public class DecoratorFieldDriver : ContentFieldDriver<Fields.DecoratorField> {
        /// <summary>
        /// Editor template the edit shape renders with the view model.
        /// </summary>
        private const string TemplateName = "Fields/Contrib.Decorator";

        /// <summary>
        /// Tokens replaced in saved parameters; matching is exact and case-sensitive, so
        /// "{Content-Type}" stays as typed.
        /// </summary>
        private const string TokenContentType   = "{content-type}";
        private const string TokenFieldName     = "{field-name}";
        private const string TokenContentItemId = "{content-item-id}";

        public IOrchardServices Services { get; set; }

        public DecoratorFieldDriver(IOrchardServices services) {
            Services = services;
            T = NullLocalizer.Instance;
        }

        public Localizer T { get; set; }
        
        /// <summary>
        /// Spaces become underscores, e.g. part "MyPart" and field "Main Title" give
        /// "MyPart.Main_Title"; rendering and binding must use the same prefix or posted values
        /// won't map back.
        /// </summary>
        private static string GetPrefix(ContentField field, ContentPart part) {
            return (part.PartDefinition.Name + "." + field.Name).Replace(" ", "_");
        }

        /// <summary>
        /// field.Name is the shape's differentiator, so several decorator fields on one part can be
        /// placed separately.
        /// </summary>
        protected override DriverResult Display(ContentPart part, Fields.DecoratorField field, string displayType, dynamic shapeHelper) {
            return ContentShape(
                "Fields_Contrib_Decorator",
                field.Name,
                s => s.Name(field.Name).HtmlTag(field.HtmlTag).Parameters(field.Parameters).CssClass(field.CssClass))
                ;
        }

        protected override DriverResult Editor(ContentPart part, Fields.DecoratorField field, dynamic shapeHelper) {
            HtmlTagDisplay htmlTag;
            // Case-insensitive, so a stored "SPAN" selects span; null, empty or unparsable text
            // falls back to div.
            if (!Enum.TryParse(field.HtmlTag, true, out htmlTag))
                htmlTag = HtmlTagDisplay.div;
            
            var viewModel = new DecoratorFieldViewModel {
                Name = field.Name,
                HtmlTag = htmlTag,
                Parameters = field.Parameters,
                CssClass = field.CssClass
            };

            return ContentShape("Fields_Contrib_Decorator_Edit", () => shapeHelper.EditorTemplate(TemplateName: TemplateName, Model: viewModel, Prefix: GetPrefix(field, part)));
        }

        protected override DriverResult Editor(ContentPart part, Fields.DecoratorField field, IUpdateModel updater, dynamic shapeHelper) {
            var viewModel = new DecoratorFieldViewModel();

            // If binding fails, the field is left untouched and the form is redrawn from stored
            // values.
            if (updater.TryUpdateModel(viewModel, GetPrefix(field, part), null, null)) {
                var settings = field.PartFieldDefinition.Settings.GetModel<DecoratorFieldSettings>();
                // With parameters disabled, any typed text is dropped and an empty string is
                // stored. Example: "{content-type}-{content-item-id}" on a Page item with Id 12
                // becomes "Page-12"; the tokens are gone from storage, so later edits show the
                // replaced text.
                var formattedParameters = settings.HasParameters
                    ? FormatWithTokens(viewModel.Parameters, part.ContentItem.ContentType, field.Name, part.ContentItem.Id) 
                    : string.Empty;

                // Saved as the enum name, e.g. "span", which the editor's parse reads back.
                field.HtmlTag = viewModel.HtmlTag.ToString();
                field.Parameters = formattedParameters;
                field.CssClass = viewModel.CssClass;
            }

            return Editor(part, field, shapeHelper);
        }

        private static string FormatWithTokens(string value, string contentType, string fieldName, int contentItemId) {
            // Null or whitespace-only input yields an empty string rather than passing through.
            if (string.IsNullOrWhiteSpace(value)) return string.Empty;

            return value
                .Replace(TokenContentType, contentType)
                .Replace(TokenFieldName, fieldName)
                .Replace(TokenContentItemId, Convert.ToString(contentItemId));
        }

        protected override void Importing(ContentPart part, Fields.DecoratorField field, ImportContentContext context) {
            // Only attributes present in the import overwrite storage; a missing one keeps the
            // field's current value.
            var htmlTagValue = context.Attribute(GetPrefix(field, part), "HtmlTag");
            if (htmlTagValue != null) field.Storage.Set<string>("HtmlTag", htmlTagValue);
            
            var parametersValue = context.Attribute(GetPrefix(field, part), "Parameters");
            if (parametersValue != null) field.Storage.Set<string>("Parameters", parametersValue);
            
            var cssClassValue = context.Attribute(GetPrefix(field, part), "CssClass");
            if (cssClassValue != null) field.Storage.Set<string>("CssClass", cssClassValue);
        }
        
        protected override void Exporting(ContentPart part, Fields.DecoratorField field, ExportContentContext context) {
            // Parsing normalises the tag's case, e.g. "DIV" is written as "div"; an empty, unknown
            // or missing tag is written as div, as the editor shows it.
            HtmlTagDisplay htmlTag;
            if (!Enum.TryParse(field.Storage.Get<string>("HtmlTag"), true, out htmlTag))
                htmlTag = HtmlTagDisplay.div;
            context.Element(GetPrefix(field, part)).SetAttributeValue("HtmlTag", htmlTag);
            // Parameters go out as stored, with tokens already replaced at save.
            context.Element(GetPrefix(field, part)).SetAttributeValue("Parameters", field.Storage.Get<string>("Parameters"));
            context.Element(GetPrefix(field, part)).SetAttributeValue("CssClass", field.Storage.Get<string>("CssClass"));
        }
    }
}
