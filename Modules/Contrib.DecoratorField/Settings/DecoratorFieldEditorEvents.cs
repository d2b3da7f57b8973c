/*
 * Adds a settings form to part-field definitions whose field type is DecoratorField; other field
 * types yield nothing. Showing the form reads the saved settings into DecoratorFieldSettings.
 * Updating binds posted values under the "DecoratorFieldSettings" prefix, then writes the tag, the
 * parameter flag and the CSS class as strings, e.g. "span" and "True". The template is returned
 * even when binding fails, so the form is redrawn with whatever was bound.
 */
using System.Collections.Generic;
using Contrib.DecoratorField.Settings;
using Orchard.ContentManagement;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.MetaData.Builders;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.ContentManagement.ViewModels;

namespace Contrib.DecoratorField.Settings {
    public class DecoratorFieldEditorEvents : ContentDefinitionEditorEventsBase {
        public override IEnumerable<TemplateViewModel> PartFieldEditor(ContentPartFieldDefinition definition) {
            if (definition.FieldDefinition.Name == "DecoratorField") {
                var model = definition.Settings.GetModel<DecoratorFieldSettings>();
                yield return DefinitionTemplate(model);
            }
        }

        public override IEnumerable<TemplateViewModel> PartFieldEditorUpdate(ContentPartFieldDefinitionBuilder builder, IUpdateModel updateModel) {
            var model = new DecoratorFieldSettings();

            if (builder.FieldType == "DecoratorField") {
                if (updateModel.TryUpdateModel(model, "DecoratorFieldSettings", null, null)) {
                    builder.WithSetting("DecoratorFieldSettings.HtmlTag", model.HtmlTag.ToString());
                    builder.WithSetting("DecoratorFieldSettings.HasParameters", model.HasParameters.ToString());
                    builder.WithSetting("DecoratorFieldSettings.CssClass", model.CssClass);
                }

                yield return DefinitionTemplate(model);
            }
        }
    }
}
