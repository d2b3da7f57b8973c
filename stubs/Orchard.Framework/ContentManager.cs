// Stand-in for the CMS host: the content manager, with items kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Orchard.ContentManagement.Drivers;
using Orchard.ContentManagement.Handlers;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.DisplayManagement;

namespace Orchard.ContentManagement {
    public interface IContentManager : IDependency {
        ContentItem New(string contentType);
        void Create(ContentItem contentItem);
        /// <summary>Takes the item and its part records out of the store, e.g. when its first save fails validation.</summary>
        void Remove(ContentItem contentItem);
        ContentItem Get(int id);
        IEnumerable<ContentItem> List(params string[] contentTypes);
        /// <summary>The "Site" item, made on first use.</summary>
        ContentItem GetSite();
        ContentItemMetadata GetItemMetadata(IContent content);
        dynamic BuildDisplay(IContent content, string displayType = "");
        dynamic BuildEditor(IContent content, string groupId = null);
        dynamic UpdateEditor(IContent content, IUpdateModel updater, string groupId = null);
        XElement Export(ContentItem contentItem);
        ContentItem Import(XElement element);
    }

    public class ContentItemStore : ISingletonDependency {
        public ContentItemStore() { Items = new Dictionary<int, ContentItem>(); }
        public IDictionary<int, ContentItem> Items { get; private set; }
        public ContentItem Site { get; set; }
    }

    public class DefaultContentManager : IContentManager {
        /// <summary>The loaded part and field classes, by which New finds a part or field by its name.</summary>
        public static readonly Lazy<Type[]> LoadedTypes = new Lazy<Type[]>(() => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
            .Where(t => t.IsClass && !t.IsAbstract && (typeof(ContentPart).IsAssignableFrom(t) || typeof(ContentField).IsAssignableFrom(t)))
            .ToArray());

        private readonly ContentItemStore _store;
        private readonly IContentDefinitionManager _definitions;
        private readonly IEnumerable<IContentHandler> _handlers;
        private readonly IEnumerable<IContentDriver> _drivers;
        private readonly IShapeFactory _shapeFactory;

        public DefaultContentManager(ContentItemStore store, IContentDefinitionManager definitions, IEnumerable<IContentHandler> handlers,
            IEnumerable<IContentDriver> drivers, IShapeFactory shapeFactory) {
            _store = store;
            _definitions = definitions;
            _handlers = handlers;
            _drivers = drivers;
            _shapeFactory = shapeFactory;
        }

        private IEnumerable<ContentFilter> Filters { get { return _handlers.SelectMany(h => h.ContentFilters); } }

        private static T Instance<T>(string name) where T : new() {
            var type = LoadedTypes.Value.FirstOrDefault(t => t.Name == name && typeof(T).IsAssignableFrom(t));
            return type == null ? new T() : (T)Activator.CreateInstance(type);
        }

        public ContentItem New(string contentType) {
            var definition = _definitions.GetTypeDefinition(contentType);
            var item = new ContentItem { ContentType = contentType, TypeDefinition = definition };
            foreach (var typePart in definition == null ? Enumerable.Empty<ContentTypePartDefinition>() : definition.Parts) {
                var part = Instance<ContentPart>(typePart.PartDefinition.Name);
                part.TypePartDefinition = typePart;
                item.Weld(part);
                foreach (var fieldDefinition in typePart.PartDefinition.Fields) {
                    var field = Instance<ContentField>(fieldDefinition.FieldDefinition.Name);
                    field.PartFieldDefinition = fieldDefinition;
                    field.Storage = new ItemFieldStorage(part, fieldDefinition.Name);
                    part.Weld(field);
                }
            }
            // Only Activating and Initializing run here; Orchard's New also runs the Activated and
            // Initialized handlers.
            foreach (var filter in Filters) filter.Activating(item);
            foreach (var filter in Filters) filter.Initializing(item);
            return item;
        }

        public void Create(ContentItem contentItem) {
            lock (_store) {
                // The id is the highest id in memory plus one (1 for an empty store), and only
                // Created is raised; Orchard's Create also runs Creating and, by default,
                // publishes the item.
                contentItem.Id = _store.Items.Keys.DefaultIfEmpty().Max() + 1;
                _store.Items[contentItem.Id] = contentItem;
            }
            foreach (var filter in Filters) filter.Created(contentItem);
        }

        public void Remove(ContentItem contentItem) {
            lock (_store) _store.Items.Remove(contentItem.Id);
            foreach (var filter in Filters) filter.Removed(contentItem);
        }

        public ContentItem Get(int id) {
            ContentItem item;
            if (!_store.Items.TryGetValue(id, out item)) return null;
            foreach (var filter in Filters) filter.Loading(item);
            return item;
        }

        public IEnumerable<ContentItem> List(params string[] contentTypes) {
            return _store.Items.Values.Where(i => contentTypes.Length == 0 || contentTypes.Contains(i.ContentType)).ToList();
        }

        public ContentItem GetSite() {
            lock (_store) {
                if (_store.Site == null) {
                    var site = New("Site");
                    Create(site);
                    _store.Site = site;
                }
            }
            return _store.Site;
        }

        public ContentItemMetadata GetItemMetadata(IContent content) {
            var context = new GetContentItemMetadataContext { ContentItem = content.ContentItem, Metadata = new ContentItemMetadata() };
            foreach (var handler in _handlers) handler.GetContentItemMetadata(context);
            return context.Metadata;
        }

        private dynamic Build(string shapeType, DriverContext context, Func<IContentDriver, DriverResult> call) {
            foreach (var driver in _drivers) {
                var result = call(driver);
                if (result != null) result.Apply(context);
            }
            return _shapeFactory.Create(shapeType, new Dictionary<string, object> {
                { "ContentItem", context.ContentItem }, { "Items", context.Shapes }
            });
        }

        public dynamic BuildDisplay(IContent content, string displayType = "") {
            var context = new DriverContext { ContentItem = content.ContentItem, New = _shapeFactory, DisplayType = displayType };
            return Build("Content", context, d => d.BuildDisplay(context));
        }

        public dynamic BuildEditor(IContent content, string groupId = null) {
            var context = new DriverContext { ContentItem = content.ContentItem, New = _shapeFactory, GroupId = groupId };
            return Build("Content_Edit", context, d => d.BuildEditor(context));
        }

        public dynamic UpdateEditor(IContent content, IUpdateModel updater, string groupId = null) {
            var context = new DriverContext { ContentItem = content.ContentItem, New = _shapeFactory, GroupId = groupId, Updater = updater };
            return Build("Content_Edit", context, d => d.UpdateEditor(context));
        }

        public XElement Export(ContentItem contentItem) {
            var element = new XElement(XmlConvert.EncodeLocalName(contentItem.ContentType), new XAttribute("Id", contentItem.Id));
            var context = new ExportContentContext(contentItem, element);
            // Only field drivers take part in export and import here; Orchard also runs its
            // content handlers and part drivers.
            foreach (var driver in _drivers.OfType<IContentFieldDriver>()) Invoke(driver, d => d.Exporting(context));
            return element;
        }

        public ContentItem Import(XElement element) {
            // Always makes a new item; Orchard's import first looks for an existing item with the
            // same identity.
            var item = New(XmlConvert.DecodeName(element.Name.LocalName));
            Create(item);
            var context = new ImportContentContext(item, element);
            foreach (var driver in _drivers.OfType<IContentFieldDriver>()) Invoke(driver, d => d.Importing(context));
            return item;
        }

        /// <summary>Runs one driver's step; an exception from it is logged and the other drivers and items go on.</summary>
        private static void Invoke(IContentFieldDriver driver, Action<IContentFieldDriver> step) {
            try { step(driver); }
            catch (Exception e) { Console.Error.WriteLine(driver.GetType().FullName + ": " + e); }
        }
    }
}
