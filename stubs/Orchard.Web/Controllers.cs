// Stand-in for the CMS host: the host's own pages that the modules need (admin, contents, settings, fields, import / export).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml.Linq;
using Orchard.ContentManagement;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.Localization;
using Orchard.UI.Admin;
using Orchard.UI.Notify;

namespace Orchard.Web.Controllers {
    /// <summary>Binds posted values for drivers with MVC's model binding, so [Required] is enforced.</summary>
    public abstract class HostController : Controller, IUpdateModel {
        protected HostController(IOrchardServices services) { Services = services; }

        protected IOrchardServices Services { get; private set; }
        protected IContentManager ContentManager { get { return Services.ContentManager; } }

        bool IUpdateModel.TryUpdateModel<TModel>(TModel model, string prefix, string[] includeProperties, string[] excludeProperties) {
            return TryUpdateModel(model, prefix, includeProperties, excludeProperties);
        }

        void IUpdateModel.AddModelError(string key, LocalizedString errorMessage) { ModelState.AddModelError(key, errorMessage.Text); }

        protected ContentItem Item(int id) {
            var item = ContentManager.Get(id);
            if (item == null) throw new HttpException(404, "No content item " + id);
            return item;
        }
    }

    [Admin]
    public class AdminController : HostController {
        public AdminController(IOrchardServices services) : base(services) { }
        public ActionResult Index() { return View(); }
    }

    [Admin]
    public class ContentsController : HostController {
        private readonly IContentDefinitionManager _definitions;

        public ContentsController(IOrchardServices services, IContentDefinitionManager definitions) : base(services) { _definitions = definitions; }

        /// <summary>The items in the Table shape, and a create link per creatable or widget type.</summary>
        public ActionResult Index() {
            var rows = ContentManager.List().Select(item => new HtmlString(string.Format(
                "<td>{0}</td><td>{1}</td><td><a href=\"{2}\">Edit</a> <a href=\"{3}\">View</a></td>", item.Id, HttpUtility.HtmlEncode(item.ContentType),
                Url.Action("Edit", new { id = item.Id }), Url.RouteUrl("Item", new { id = item.Id })))).ToList();
            dynamic table = Services.New.Table(Items: rows);
            table.ItemHeaders.AddRange(new[] { "Id", "Type", "" });
            ViewBag.Types = _definitions.ListTypeDefinitions()
                .Where(t => t.Settings.ContainsKey("ContentTypeSettings.Creatable") || t.Settings.ContainsKey("Stereotype"))
                .Select(t => t.Name).OrderBy(n => n).ToList();
            return View(table);
        }

        public ActionResult Create(string id) {
            return View("Edit", ContentManager.BuildEditor(ContentManager.New(id)));
        }

        [HttpPost, ActionName("Create")]
        public ActionResult CreatePost(string id) {
            var item = ContentManager.New(id);
            ContentManager.Create(item);
            var editor = ContentManager.UpdateEditor(item, this);
            if (!ModelState.IsValid) {
                // Invalid input leaves no item behind. The item was created already, so its parts
                // could store values, and it is removed again here. Orchard's contents controller
                // cancels the request's transaction instead.
                ContentManager.Remove(item);
                return View("Edit", editor);
            }
            Services.Notifier.Information(new LocalizedString(id + " created"));
            return RedirectToAction("Edit", new { id = item.Id });
        }

        public ActionResult Edit(int id) { return View(ContentManager.BuildEditor(Item(id))); }

        [HttpPost, ActionName("Edit")]
        public ActionResult EditPost(int id) {
            var editor = ContentManager.UpdateEditor(Item(id), this);
            if (ModelState.IsValid) Services.Notifier.Information(new LocalizedString("Saved"));
            return View(editor);
        }
    }

    /// <summary>The front end: an item's display shapes inside the active theme's layout.</summary>
    public class ItemController : HostController {
        public ItemController(IOrchardServices services) : base(services) { }

        public ActionResult Display(int id) {
            var item = Item(id);
            return View("Layout", Services.New.Layout(Title: item.ContentType, Content: ContentManager.BuildDisplay(item, "Detail")));
        }
    }

    [Admin]
    public class SettingsController : HostController {
        public SettingsController(IOrchardServices services) : base(services) { }

        public ActionResult Index(string groupId) {
            var site = ContentManager.GetSite();
            ViewBag.Groups = ContentManager.GetItemMetadata(site).EditorGroupInfo;
            return View(ContentManager.BuildEditor(site, groupId));
        }

        [HttpPost, ActionName("Index")]
        public ActionResult IndexPost(string groupId) {
            var site = ContentManager.GetSite();
            ViewBag.Groups = ContentManager.GetItemMetadata(site).EditorGroupInfo;
            return View(ContentManager.UpdateEditor(site, this, groupId));
        }
    }

    /// <summary>A part's fields: add a field, and edit a field's settings through the definition editor events.</summary>
    [Admin]
    public class FieldsController : HostController {
        private readonly IContentDefinitionManager _definitions;
        private readonly IEnumerable<IContentDefinitionEditorEvents> _events;

        public FieldsController(IOrchardServices services, IContentDefinitionManager definitions, IEnumerable<IContentDefinitionEditorEvents> events)
            : base(services) {
            _definitions = definitions;
            _events = events;
        }

        public static IEnumerable<string> FieldTypes() {
            return DefaultContentManager.LoadedTypes.Value.Where(t => typeof(ContentField).IsAssignableFrom(t) && t != typeof(ContentField)).Select(t => t.Name);
        }

        /// <summary>The part named after the type (as the host gives each type for its own fields).</summary>
        public ActionResult Index(string id) {
            ViewBag.Types = _definitions.ListTypeDefinitions().Select(t => t.Name).OrderBy(n => n).ToList();
            ViewBag.Type = id == null ? null : _definitions.GetTypeDefinition(id);
            ViewBag.Attachable = _definitions.ListPartDefinitions().Where(p => p.Settings.ContainsKey("ContentPartSettings.Attachable")).Select(p => p.Name).ToList();
            return View(id == null ? null : _definitions.GetPartDefinition(id));
        }

        [HttpPost]
        public ActionResult Add(string id, string name, string fieldType) {
            _definitions.AlterPartDefinition(id, part => part.WithField(name, field => field.OfType(fieldType)));
            if (_definitions.GetTypeDefinition(id) != null) _definitions.AlterTypeDefinition(id, type => type.WithPart(id));
            return RedirectToAction("Index", new { id });
        }

        /// <summary>Attaches a part whose definition is Attachable to the type.</summary>
        [HttpPost]
        public ActionResult Attach(string id, string part) {
            if (_definitions.GetPartDefinition(part).Settings.ContainsKey("ContentPartSettings.Attachable"))
                _definitions.AlterTypeDefinition(id, type => type.WithPart(part));
            return RedirectToAction("Index", new { id });
        }

        public ActionResult Edit(string id, string name) {
            var field = _definitions.GetPartDefinition(id).Fields.First(f => f.Name == name);
            return View(_events.SelectMany(e => e.PartFieldEditor(field)).ToList());
        }

        [HttpPost, ActionName("Edit")]
        public ActionResult EditPost(string id, string name) {
            var templates = new List<Orchard.ContentManagement.ViewModels.TemplateViewModel>();
            _definitions.AlterPartDefinition(id, part => part.WithField(name, field => templates.AddRange(_events.SelectMany(e => e.PartFieldEditorUpdate(field, this)))));
            if (ModelState.IsValid) Services.Notifier.Information(new LocalizedString("Field settings saved"));
            return View(templates);
        }
    }

    [Admin]
    public class ImportExportController : HostController {
        public ImportExportController(IOrchardServices services) : base(services) { }

        public ActionResult Index() { return View(); }

        public ActionResult Export() {
            var document = new XDocument(new XElement("Orchard", new XElement("Content", ContentManager.List().Select(ContentManager.Export))));
            return Content(document.ToString(), "text/xml");
        }

        [HttpPost]
        public ActionResult Import(HttpPostedFileBase file) {
            var content = XDocument.Load(file.InputStream).Root.Element("Content");
            var count = content == null ? 0 : content.Elements().Select(ContentManager.Import).Count();
            Services.Notifier.Information(new LocalizedString(count + " items imported"));
            return RedirectToAction("Index");
        }
    }
}
