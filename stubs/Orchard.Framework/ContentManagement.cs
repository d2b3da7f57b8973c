// Stand-in for the CMS host: content items, parts, fields and their in-memory storage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.ContentManagement.Records;
using Orchard.Localization;

namespace Orchard.ContentManagement {
    public interface IContent {
        ContentItem ContentItem { get; }
    }

    public class ContentItem : IContent {
        public ContentItem() {
            PartList = new List<ContentPart>();
            Data = new Dictionary<string, object>();
        }

        public int Id { get; set; }
        public string ContentType { get; set; }
        public ContentTypeDefinition TypeDefinition { get; set; }
        ContentItem IContent.ContentItem { get { return this; } }
        public IEnumerable<ContentPart> Parts { get { return PartList; } }
        internal List<ContentPart> PartList { get; private set; }

        /// <summary>The item's stored values, written by Store and by field storage.</summary>
        public IDictionary<string, object> Data { get; private set; }

        public T As<T>() where T : class {
            return PartList.OfType<T>().FirstOrDefault();
        }

        public void Weld(ContentPart part) {
            part.ContentItem = this;
            PartList.Add(part);
        }
    }

    public class ContentPart : IContent {
        public ContentPart() { FieldList = new List<ContentField>(); }

        public ContentItem ContentItem { get; set; }
        public ContentTypePartDefinition TypePartDefinition { get; set; }
        public ContentPartDefinition PartDefinition { get { return TypePartDefinition == null ? null : TypePartDefinition.PartDefinition; } }
        public IEnumerable<ContentField> Fields { get { return FieldList; } }
        internal List<ContentField> FieldList { get; private set; }

        public void Weld(ContentField field) {
            FieldList.Add(field);
        }

        public T Retrieve<T>(string name) {
            object value;
            // Values sit in a dictionary as objects and are cast back on read; Orchard keeps part
            // data as XML text in the item's infoset and converts it. Here, reading a value with a
            // type other than the one stored throws.
            return ContentItem != null && ContentItem.Data.TryGetValue(PartKey(name), out value) ? (T)value : default(T);
        }

        public void Store<T>(string name, T value) {
            ContentItem.Data[PartKey(name)] = value;
        }

        /// <summary>The key of the part's stored value of that name in the item's data.</summary>
        internal string PartKey(string name) { return GetType().Name + "." + name; }
    }

    public class ContentPart<TRecord> : ContentPart {
        public TRecord Record { get; set; }

        /// <summary>Reads the item's stored value, falling back to the record's.</summary>
        public TProperty Retrieve<TProperty>(Expression<Func<TRecord, TProperty>> targetExpression) {
            var name = PropertyName(targetExpression);
            if (ContentItem != null && ContentItem.Data.ContainsKey(PartKey(name)))
                return Retrieve<TProperty>(name);
            return Record == null ? default(TProperty) : targetExpression.Compile()(Record);
        }

        /// <summary>Writes the value both to the item's stored data and to the record.</summary>
        public void Store<TProperty>(Expression<Func<TRecord, TProperty>> targetExpression, TProperty value) {
            var name = PropertyName(targetExpression);
            Store(name, value);
            if (Record != null) typeof(TRecord).GetProperty(name).SetValue(Record, value, null);
        }

        private static string PropertyName<TProperty>(Expression<Func<TRecord, TProperty>> expression) {
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }

    public class ContentField {
        public string Name { get { return PartFieldDefinition.Name; } }
        public ContentPartFieldDefinition PartFieldDefinition { get; set; }
        public IFieldStorage Storage { get; set; }
    }

    public interface IFieldStorage {
        T Get<T>(string name);
        void Set<T>(string name, T value);
    }

    /// <summary>Keeps a field's values in its item's stored data, under part, field and value name.</summary>
    public class ItemFieldStorage : IFieldStorage {
        private readonly ContentPart _part;
        private readonly string _field;

        public ItemFieldStorage(ContentPart part, string field) {
            _part = part;
            _field = field;
        }

        public T Get<T>(string name) {
            object value;
            return _part.ContentItem.Data.TryGetValue(Key(name), out value) ? (T)value : default(T);
        }

        public void Set<T>(string name, T value) {
            _part.ContentItem.Data[Key(name)] = value;
        }

        private string Key(string name) { return _part.PartDefinition.Name + "." + _field + "." + (name ?? ""); }
    }

    public interface IUpdateModel {
        bool TryUpdateModel<TModel>(TModel model, string prefix, string[] includeProperties, string[] excludeProperties) where TModel : class;
        void AddModelError(string key, LocalizedString errorMessage);
    }

    public class GroupInfo {
        public GroupInfo(LocalizedString name) {
            Name = name;
            Id = name.Text.ToLowerInvariant();
        }

        public string Id { get; set; }
        public LocalizedString Name { get; set; }
    }

    public class ContentItemMetadata {
        public ContentItemMetadata() { EditorGroupInfo = new List<GroupInfo>(); }
        public string DisplayText { get; set; }
        public IList<GroupInfo> EditorGroupInfo { get; private set; }
    }
}

namespace Orchard.ContentManagement.Records {
    public abstract class ContentPartRecord {
        /// <summary>The id of the content item the record belongs to.</summary>
        public virtual int Id { get; set; }
    }
}

namespace Orchard.Core.Common.Models {
    /// <summary>
    /// Empty here; Orchard's CommonPart has a record and carries the owner, the container and the
    /// dates.
    /// </summary>
    public class CommonPart : Orchard.ContentManagement.ContentPart { }
}
