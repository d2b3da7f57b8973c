// Stand-in for the CMS host: part and field drivers, their results, content handlers and their filters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.ContentManagement.Records;
using Orchard.Data;
using Orchard.DisplayManagement;

namespace Orchard.ContentManagement.Drivers {
    /// <summary>What a driver call works on: the item, the shape factory, the editor group and the shapes gathered.</summary>
    public class DriverContext {
        public DriverContext() { Shapes = new List<object>(); }
        public ContentItem ContentItem { get; set; }
        public IShapeFactory New { get; set; }
        public string DisplayType { get; set; }
        public string GroupId { get; set; }
        public IUpdateModel Updater { get; set; }
        public IList<object> Shapes { get; private set; }
    }

    public abstract class DriverResult {
        public abstract void Apply(DriverContext context);
    }

    public class ContentShapeResult : DriverResult {
        private readonly Func<IShapeFactory, object> _factory;

        public ContentShapeResult(string shapeType, Func<IShapeFactory, object> factory) {
            ShapeType = shapeType;
            _factory = factory;
        }

        public string ShapeType { get; private set; }
        public string GroupId { get; private set; }

        /// <summary>The shape appears only in that editor group; with no group, only in the main editor.</summary>
        public ContentShapeResult OnGroup(string groupId) {
            GroupId = groupId;
            return this;
        }

        /// <summary>
        /// No placement is read, so every shape that passes the group check is kept in the order
        /// applied, while Orchard drops a shape whose placement location is empty or "-" and sends
        /// the rest to the zones that placement names.
        /// </summary>
        public override void Apply(DriverContext context) {
            if (!string.Equals(GroupId ?? "", context.GroupId ?? "", StringComparison.OrdinalIgnoreCase)) return;
            context.Shapes.Add(_factory(context.New));
        }
    }

    public class CombinedResult : DriverResult {
        private readonly IEnumerable<DriverResult> _results;

        public CombinedResult(IEnumerable<DriverResult> results) { _results = results; }

        public override void Apply(DriverContext context) {
            foreach (var result in _results.Where(r => r != null)) result.Apply(context);
        }
    }

    public interface IContentDriver : IDependency {
        DriverResult BuildDisplay(DriverContext context);
        DriverResult BuildEditor(DriverContext context);
        DriverResult UpdateEditor(DriverContext context);
    }

    public abstract class ContentPartDriver<TPart> : IContentDriver where TPart : ContentPart {
        protected virtual string Prefix { get { return typeof(TPart).Name; } }

        DriverResult IContentDriver.BuildDisplay(DriverContext context) {
            var part = context.ContentItem.As<TPart>();
            return part == null ? null : Display(part, context.DisplayType, context.New);
        }

        DriverResult IContentDriver.BuildEditor(DriverContext context) {
            var part = context.ContentItem.As<TPart>();
            return part == null ? null : Editor(part, context.New);
        }

        DriverResult IContentDriver.UpdateEditor(DriverContext context) {
            var part = context.ContentItem.As<TPart>();
            return part == null ? null : Editor(part, context.Updater, context.New);
        }

        protected virtual DriverResult Display(TPart part, string displayType, dynamic shapeHelper) { return null; }
        protected virtual DriverResult Editor(TPart part, dynamic shapeHelper) { return null; }
        protected virtual DriverResult Editor(TPart part, IUpdateModel updater, dynamic shapeHelper) { return null; }

        protected ContentShapeResult ContentShape(string shapeType, Func<dynamic> factory) {
            return new ContentShapeResult(shapeType, shapeHelper => factory());
        }

        protected CombinedResult Combined(params DriverResult[] results) { return new CombinedResult(results); }
    }

    public interface IContentFieldDriver : IContentDriver {
        void Importing(Handlers.ImportContentContext context);
        void Exporting(Handlers.ExportContentContext context);
    }

    public abstract class ContentFieldDriver<TField> : IContentFieldDriver where TField : ContentField {
        private static IEnumerable<Tuple<ContentPart, TField>> Fields(ContentItem item) {
            return item.Parts.SelectMany(part => part.Fields.OfType<TField>().Select(field => Tuple.Create(part, field)));
        }

        private static DriverResult Each(ContentItem item, Func<ContentPart, TField, DriverResult> call) {
            return new CombinedResult(Fields(item).Select(x => call(x.Item1, x.Item2)).ToList());
        }

        DriverResult IContentDriver.BuildDisplay(DriverContext context) {
            return Each(context.ContentItem, (part, field) => Display(part, field, context.DisplayType, context.New));
        }

        DriverResult IContentDriver.BuildEditor(DriverContext context) {
            return Each(context.ContentItem, (part, field) => Editor(part, field, context.New));
        }

        DriverResult IContentDriver.UpdateEditor(DriverContext context) {
            return Each(context.ContentItem, (part, field) => Editor(part, field, context.Updater, context.New));
        }

        void IContentFieldDriver.Importing(Handlers.ImportContentContext context) {
            foreach (var x in Fields(context.ContentItem)) Importing(x.Item1, x.Item2, context);
        }

        void IContentFieldDriver.Exporting(Handlers.ExportContentContext context) {
            foreach (var x in Fields(context.ContentItem)) Exporting(x.Item1, x.Item2, context);
        }

        protected virtual DriverResult Display(ContentPart part, TField field, string displayType, dynamic shapeHelper) { return null; }
        protected virtual DriverResult Editor(ContentPart part, TField field, dynamic shapeHelper) { return null; }
        protected virtual DriverResult Editor(ContentPart part, TField field, IUpdateModel updater, dynamic shapeHelper) { return null; }
        protected virtual void Importing(ContentPart part, TField field, Handlers.ImportContentContext context) { }
        protected virtual void Exporting(ContentPart part, TField field, Handlers.ExportContentContext context) { }

        protected ContentShapeResult ContentShape(string shapeType, Func<dynamic> factory) {
            return new ContentShapeResult(shapeType, shapeHelper => factory());
        }

        /// <summary>Creates the shape of that type, then lets the factory set its properties.</summary>
        protected ContentShapeResult ContentShape(string shapeType, string differentiator, Func<dynamic, dynamic> factory) {
            // The differentiator is ignored, so two fields of one type on an item are not told
            // apart, while in Orchard it keys placement for each field.
            return new ContentShapeResult(shapeType, shapeHelper => factory(shapeHelper.Create(shapeType)));
        }
    }
}

namespace Orchard.ContentManagement.Handlers {
    public class GetContentItemMetadataContext {
        public ContentItem ContentItem { get; set; }
        public ContentItemMetadata Metadata { get; set; }
    }

    public class ImportContentContext {
        public ImportContentContext(ContentItem contentItem, XElement data) {
            ContentItem = contentItem;
            Data = data;
        }

        public ContentItem ContentItem { get; private set; }
        public XElement Data { get; private set; }

        /// <summary>The attribute of the item element's child of that name; null when either is absent.</summary>
        public string Attribute(string elementName, string attributeName) {
            var element = Data.Element(elementName);
            var attribute = element == null ? null : element.Attribute(attributeName);
            return attribute == null ? null : attribute.Value;
        }
    }

    public class ExportContentContext {
        public ExportContentContext(ContentItem contentItem, XElement data) {
            ContentItem = contentItem;
            Data = data;
        }

        public ContentItem ContentItem { get; private set; }
        public XElement Data { get; private set; }

        /// <summary>The item element's child of that name, created on first use.</summary>
        public XElement Element(string elementName) {
            var element = Data.Element(elementName);
            if (element == null) Data.Add(element = new XElement(elementName));
            return element;
        }
    }

    /// <summary>Takes part in an item's life: activated (parts welded), initialized (new), created, loaded, removed.</summary>
    public abstract class ContentFilter {
        public virtual void Activating(ContentItem item) { }
        public virtual void Initializing(ContentItem item) { }
        public virtual void Created(ContentItem item) { }
        public virtual void Loading(ContentItem item) { }
        public virtual void Removed(ContentItem item) { }
    }

    /// <summary>Welds the part onto items of the content type.</summary>
    public class ActivatingFilter<TPart> : ContentFilter where TPart : ContentPart, new() {
        private readonly string _contentType;

        public ActivatingFilter(string contentType) { _contentType = contentType; }

        public override void Activating(ContentItem item) {
            if (item.ContentType != _contentType || item.As<TPart>() != null) return;
            item.Weld(new TPart { TypePartDefinition = new ContentTypePartDefinition { PartDefinition = new ContentPartDefinition(typeof(TPart).Name), Settings = new SettingsDictionary() } });
        }
    }

    public static class StorageFilter {
        public static StorageFilter<TRecord> For<TRecord>(IRepository<TRecord> repository) where TRecord : ContentPartRecord, new() {
            return new StorageFilter<TRecord>(repository);
        }
    }

    /// <summary>Gives each ContentPart&lt;TRecord&gt; its record: new on New, stored with the item's id on Create, fetched on Get.</summary>
    public class StorageFilter<TRecord> : ContentFilter where TRecord : ContentPartRecord, new() {
        private readonly IRepository<TRecord> _repository;

        public StorageFilter(IRepository<TRecord> repository) { _repository = repository; }

        private static IEnumerable<ContentPart<TRecord>> Parts(ContentItem item) { return item.Parts.OfType<ContentPart<TRecord>>(); }

        public override void Initializing(ContentItem item) {
            foreach (var part in Parts(item)) part.Record = new TRecord();
        }

        public override void Created(ContentItem item) {
            foreach (var part in Parts(item)) {
                part.Record.Id = item.Id;
                _repository.Create(part.Record);
            }
        }

        public override void Loading(ContentItem item) {
            // A missing row keeps whatever record the part already holds and stores nothing, while
            // Orchard builds and saves a new record for the item in that case.
            foreach (var part in Parts(item)) part.Record = _repository.Get(item.Id) ?? part.Record;
        }

        public override void Removed(ContentItem item) {
            foreach (var part in Parts(item)) _repository.Delete(part.Record);
        }
    }

    public interface IContentHandler : IDependency {
        IEnumerable<ContentFilter> ContentFilters { get; }
        void GetContentItemMetadata(GetContentItemMetadataContext context);
    }

    public abstract class ContentHandler : IContentHandler {
        protected ContentHandler() { Filters = new List<ContentFilter>(); }

        public List<ContentFilter> Filters { get; private set; }
        IEnumerable<ContentFilter> IContentHandler.ContentFilters { get { return Filters; } }

        void IContentHandler.GetContentItemMetadata(GetContentItemMetadataContext context) { GetItemMetadata(context); }

        protected virtual void GetItemMetadata(GetContentItemMetadataContext context) { }
    }
}
