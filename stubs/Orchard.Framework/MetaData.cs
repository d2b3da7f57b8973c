// Stand-in for the CMS host: content type, part and field definitions, their builders and the definition editor events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Orchard.ContentManagement.MetaData.Builders;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.ContentManagement.ViewModels;

namespace Orchard.ContentManagement.MetaData.Models {
    public class SettingsDictionary : Dictionary<string, string> {
        public SettingsDictionary() { }
        public SettingsDictionary(IDictionary<string, string> source) : base(source) { }

        /// <summary>Fills each property of T from the setting named "T.Property".</summary>
        public T GetModel<T>() where T : new() {
            var model = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite)) {
                string value;
                if (!TryGetValue(typeof(T).Name + "." + property.Name, out value) || value == null) continue;
                property.SetValue(model, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value), null);
            }
            return model;
        }
    }

    public class ContentFieldDefinition {
        public ContentFieldDefinition(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class ContentPartFieldDefinition {
        public ContentPartFieldDefinition(ContentFieldDefinition fieldDefinition, string name, SettingsDictionary settings) {
            FieldDefinition = fieldDefinition;
            Name = name;
            Settings = settings;
        }

        public string Name { get; private set; }
        public ContentFieldDefinition FieldDefinition { get; private set; }
        public SettingsDictionary Settings { get; private set; }
    }

    public class ContentPartDefinition {
        public ContentPartDefinition(string name) {
            Name = name;
            Fields = new List<ContentPartFieldDefinition>();
            Settings = new SettingsDictionary();
        }

        public string Name { get; private set; }
        public IList<ContentPartFieldDefinition> Fields { get; private set; }
        public SettingsDictionary Settings { get; private set; }
    }

    public class ContentTypePartDefinition {
        public ContentPartDefinition PartDefinition { get; set; }
        public SettingsDictionary Settings { get; set; }
    }

    public class ContentTypeDefinition {
        public ContentTypeDefinition(string name) {
            Name = name;
            Parts = new List<ContentTypePartDefinition>();
            Settings = new SettingsDictionary();
        }

        public string Name { get; private set; }
        public IList<ContentTypePartDefinition> Parts { get; private set; }
        public SettingsDictionary Settings { get; private set; }
    }
}

namespace Orchard.ContentManagement.MetaData.Builders {
    public class ContentTypeDefinitionBuilder {
        private readonly ContentTypeDefinition _type;
        private readonly Func<string, ContentPartDefinition> _part;

        public ContentTypeDefinitionBuilder(ContentTypeDefinition type, Func<string, ContentPartDefinition> part) {
            _type = type;
            _part = part;
        }

        public ContentTypeDefinitionBuilder WithPart(string partName) {
            if (_type.Parts.All(p => p.PartDefinition.Name != partName))
                _type.Parts.Add(new ContentTypePartDefinition { PartDefinition = _part(partName), Settings = new SettingsDictionary() });
            return this;
        }

        public ContentTypeDefinitionBuilder WithSetting(string name, string value) {
            _type.Settings[name] = value;
            return this;
        }
    }

    public class ContentPartDefinitionBuilder {
        private readonly ContentPartDefinition _part;

        public ContentPartDefinitionBuilder(ContentPartDefinition part) { _part = part; }

        public ContentPartDefinitionBuilder WithSetting(string name, string value) {
            _part.Settings[name] = value;
            return this;
        }

        public ContentPartDefinitionBuilder WithField(string fieldName, Action<ContentPartFieldDefinitionBuilder> configuration) {
            var existing = _part.Fields.FirstOrDefault(f => f.Name == fieldName);
            var builder = new ContentPartFieldDefinitionBuilder(existing, fieldName);
            configuration(builder);
            var built = builder.Build();
            if (existing != null && existing.FieldDefinition.Name == built.FieldDefinition.Name) {
                // Settings change in place, so the items that already hold the field see them.
                existing.Settings.Clear();
                foreach (var setting in built.Settings) existing.Settings[setting.Key] = setting.Value;
                return this;
            }
            if (existing != null) _part.Fields.Remove(existing);
            _part.Fields.Add(built);
            return this;
        }
    }

    public class ContentPartFieldDefinitionBuilder {
        private readonly string _name;
        private readonly SettingsDictionary _settings;

        public ContentPartFieldDefinitionBuilder(ContentPartFieldDefinition existing, string name = null) {
            _name = existing == null ? name : existing.Name;
            FieldType = existing == null ? null : existing.FieldDefinition.Name;
            _settings = existing == null ? new SettingsDictionary() : new SettingsDictionary(existing.Settings);
        }

        public string FieldType { get; private set; }

        public ContentPartFieldDefinitionBuilder OfType(string fieldType) {
            FieldType = fieldType;
            return this;
        }

        public ContentPartFieldDefinitionBuilder WithSetting(string name, string value) {
            _settings[name] = value;
            return this;
        }

        public ContentPartFieldDefinition Build() {
            return new ContentPartFieldDefinition(new ContentFieldDefinition(FieldType), _name, _settings);
        }
    }
}

namespace Orchard.ContentManagement.MetaData {
    public interface IContentDefinitionManager : ISingletonDependency {
        IEnumerable<ContentTypeDefinition> ListTypeDefinitions();
        IEnumerable<ContentPartDefinition> ListPartDefinitions();
        ContentTypeDefinition GetTypeDefinition(string name);
        ContentPartDefinition GetPartDefinition(string name);
        void AlterTypeDefinition(string name, Action<ContentTypeDefinitionBuilder> alteration);
        void AlterPartDefinition(string name, Action<ContentPartDefinitionBuilder> alteration);
    }

    public class ContentDefinitionManager : IContentDefinitionManager {
        /// <summary>
        /// Definitions live only in these two dictionaries for as long as this manager instance
        /// lives, so a restart loses them. Orchard keeps content type and part definitions as
        /// records in its database.
        /// </summary>
        private readonly Dictionary<string, ContentTypeDefinition> _types = new Dictionary<string, ContentTypeDefinition>();
        private readonly Dictionary<string, ContentPartDefinition> _parts = new Dictionary<string, ContentPartDefinition>();

        public IEnumerable<ContentTypeDefinition> ListTypeDefinitions() { return _types.Values.ToList(); }
        public IEnumerable<ContentPartDefinition> ListPartDefinitions() { return _parts.Values.ToList(); }

        public ContentTypeDefinition GetTypeDefinition(string name) {
            ContentTypeDefinition type;
            return name != null && _types.TryGetValue(name, out type) ? type : null;
        }

        public ContentPartDefinition GetPartDefinition(string name) {
            ContentPartDefinition part;
            if (!_parts.TryGetValue(name, out part)) _parts[name] = part = new ContentPartDefinition(name);
            return part;
        }

        public void AlterTypeDefinition(string name, Action<ContentTypeDefinitionBuilder> alteration) {
            var type = GetTypeDefinition(name) ?? (_types[name] = new ContentTypeDefinition(name));
            alteration(new ContentTypeDefinitionBuilder(type, GetPartDefinition));
        }

        public void AlterPartDefinition(string name, Action<ContentPartDefinitionBuilder> alteration) {
            alteration(new ContentPartDefinitionBuilder(GetPartDefinition(name)));
        }
    }

    /// <summary>Adds editors to the definition pages: here, the field-settings editor of a part's field.</summary>
    public interface IContentDefinitionEditorEvents : IDependency {
        IEnumerable<TemplateViewModel> PartFieldEditor(ContentPartFieldDefinition definition);
        IEnumerable<TemplateViewModel> PartFieldEditorUpdate(ContentPartFieldDefinitionBuilder builder, IUpdateModel updateModel);
    }

    public abstract class ContentDefinitionEditorEventsBase : IContentDefinitionEditorEvents {
        public virtual IEnumerable<TemplateViewModel> PartFieldEditor(ContentPartFieldDefinition definition) { return Enumerable.Empty<TemplateViewModel>(); }
        public virtual IEnumerable<TemplateViewModel> PartFieldEditorUpdate(ContentPartFieldDefinitionBuilder builder, IUpdateModel updateModel) { return Enumerable.Empty<TemplateViewModel>(); }

        protected static TemplateViewModel DefinitionTemplate<TModel>(TModel model) {
            return new TemplateViewModel(model, typeof(TModel).Name) { TemplateName = "DefinitionTemplates/" + typeof(TModel).Name };
        }
    }
}

namespace Orchard.ContentManagement.ViewModels {
    public class TemplateViewModel {
        public TemplateViewModel(object model, string prefix = "") {
            Model = model;
            Prefix = prefix;
        }

        public object Model { get; set; }
        public string Prefix { get; set; }
        public string TemplateName { get; set; }
    }
}

namespace Orchard.Core.Contents.Extensions {
    public static class MetaDataExtensions {
        public static ContentTypeDefinitionBuilder Creatable(this ContentTypeDefinitionBuilder builder, bool creatable = true) {
            return builder.WithSetting("ContentTypeSettings.Creatable", creatable.ToString());
        }

        public static ContentPartDefinitionBuilder Attachable(this ContentPartDefinitionBuilder builder, bool attachable = true) {
            return builder.WithSetting("ContentPartSettings.Attachable", attachable.ToString());
        }
    }
}

namespace Orchard.Indexing {
    public static class MetaDataExtensions {
        public static ContentTypeDefinitionBuilder Indexed(this ContentTypeDefinitionBuilder builder) {
            return builder.WithSetting("TypeIndexing.Indexes", "Search");
        }
    }
}
