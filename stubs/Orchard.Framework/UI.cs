// Stand-in for the CMS host: navigation, resource manifests, routes, shape results and the views' base type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Autofac;
using Orchard.DisplayManagement;
using Orchard.DisplayManagement.Descriptors;
using Orchard.Localization;
using Orchard.Security;
using Orchard.UI.Resources;

namespace Orchard.UI.Navigation {
    public class MenuItem {
        public LocalizedString Text { get; set; }
        public string Position { get; set; }
        public RouteValueDictionary RouteValues { get; set; }
        public IList<Permission> Permissions { get; set; }
        public IList<MenuItem> Items { get; set; }
    }

    public class NavigationBuilder {
        private readonly List<MenuItem> _items = new List<MenuItem>();

        public NavigationBuilder Add(LocalizedString caption, string position, Action<NavigationItemBuilder> itemBuilder) {
            var builder = new NavigationItemBuilder();
            itemBuilder(builder);
            var item = builder.Build();
            item.Text = caption;
            item.Position = position;
            _items.Add(item);
            return this;
        }

        public NavigationBuilder Add(LocalizedString caption, Action<NavigationItemBuilder> itemBuilder) {
            return Add(caption, null, itemBuilder);
        }

        public IEnumerable<MenuItem> Build() { return _items; }
    }

    public class NavigationItemBuilder : NavigationBuilder {
        private readonly MenuItem _item = new MenuItem { Permissions = new List<Permission>() };

        public NavigationItemBuilder Action(string actionName, string controllerName, object values) {
            _item.RouteValues = new RouteValueDictionary(values) { { "action", actionName }, { "controller", controllerName } };
            return this;
        }

        public NavigationItemBuilder Permission(Permission permission) {
            _item.Permissions.Add(permission);
            return this;
        }

        public new MenuItem Build() {
            _item.Items = base.Build().ToList();
            return _item;
        }
    }

    public interface INavigationProvider : IDependency {
        string MenuName { get; }
        void GetNavigation(NavigationBuilder builder);
    }
}

namespace Orchard.UI.Resources {
    public class ResourceDefinition {
        public ResourceDefinition(string basePath) { BasePath = basePath; }
        public string BasePath { get; private set; }
        public string Url { get; private set; }
        public string UrlDebug { get; private set; }

        public ResourceDefinition SetUrl(string url, string urlDebug = null) {
            Url = url;
            UrlDebug = urlDebug;
            return this;
        }

        /// <summary>The application-relative URL; the debug one when asked for and defined.</summary>
        public string ResolveUrl(bool debug) {
            return BasePath + (debug && UrlDebug != null ? UrlDebug : Url);
        }
    }

    public class ResourceManifest {
        private readonly string _basePath;

        public ResourceManifest(string basePath) {
            _basePath = basePath;
            Styles = new Dictionary<string, ResourceDefinition>();
            Scripts = new Dictionary<string, ResourceDefinition>();
        }

        public IDictionary<string, ResourceDefinition> Styles { get; private set; }
        public IDictionary<string, ResourceDefinition> Scripts { get; private set; }

        public ResourceDefinition DefineStyle(string name) { return Styles[name] = new ResourceDefinition(_basePath + "Styles/"); }
        public ResourceDefinition DefineScript(string name) { return Scripts[name] = new ResourceDefinition(_basePath + "Scripts/"); }
    }

    public class ResourceManifestBuilder {
        /// <summary>The extension folder of the provider being asked, e.g. "~/Themes/Bootstrap/".</summary>
        public string BasePath { get; set; }
        public IList<ResourceManifest> Manifests { get; } = new List<ResourceManifest>();

        public ResourceManifest Add() {
            var manifest = new ResourceManifest(BasePath);
            Manifests.Add(manifest);
            return manifest;
        }
    }

    public interface IResourceManifestProvider : IDependency {
        void BuildManifests(ResourceManifestBuilder builder);
    }

    /// <summary>The host's own resources, in the site's Scripts folder: jQuery (npm jquery 1.12.4), which the theme's scripts need.</summary>
    public class HostResourceManifest : IResourceManifestProvider {
        public void BuildManifests(ResourceManifestBuilder builder) {
            builder.Add().DefineScript("jQuery").SetUrl("jquery.min.js", "jquery.js");
        }
    }

    /// <summary>Resolves resource names through every module's manifest and the host's.</summary>
    public class ResourceManager : IDependency {
        private readonly ResourceManifestBuilder _builder = new ResourceManifestBuilder();

        public ResourceManager(IEnumerable<IResourceManifestProvider> providers) {
            foreach (var provider in providers) {
                var assembly = provider.GetType().Assembly;
                _builder.BasePath = assembly == typeof(ResourceManager).Assembly ? "~/" : ExtensionPath(assembly.GetName().Name);
                provider.BuildManifests(_builder);
            }
        }

        /// <summary>A module with a Theme.txt lives under ~/Themes, any other under ~/Modules.</summary>
        public static string ExtensionPath(string extensionId) {
            var theme = "~/Themes/" + extensionId + "/";
            var mapped = System.Web.Hosting.HostingEnvironment.MapPath(theme + "Theme.txt");
            return mapped != null && System.IO.File.Exists(mapped) ? theme : "~/Modules/" + extensionId + "/";
        }

        public ResourceDefinition FindStyle(string name) { return Find(m => m.Styles, name); }
        public ResourceDefinition FindScript(string name) { return Find(m => m.Scripts, name); }

        private ResourceDefinition Find(Func<ResourceManifest, IDictionary<string, ResourceDefinition>> kind, string name) {
            return _builder.Manifests.Select(m => kind(m)).Where(d => d.ContainsKey(name)).Select(d => d[name]).FirstOrDefault();
        }
    }

    /// <summary>Style.Require / Script.Require in views: writes the resource's tag where it is called.</summary>
    public class ResourceRegister {
        private readonly ResourceManager _manager;
        private readonly bool _style;
        private readonly bool _debug;

        public ResourceRegister(ResourceManager manager, bool style, bool debug) {
            _manager = manager;
            _style = style;
            _debug = debug;
        }

        /// <summary>
        /// Each call writes its own tag at once. Requiring a resource twice therefore writes it
        /// twice, and no dependencies are pulled in. Orchard's Require only registers the resource,
        /// and the layout later writes each one once in the head or the foot.
        /// </summary>
        public IHtmlString Require(string name) {
            var definition = _style ? _manager.FindStyle(name) : _manager.FindScript(name);
            if (definition == null) throw new InvalidOperationException("No resource named " + name);
            var url = HttpUtility.HtmlAttributeEncode(VirtualPathUtility.ToAbsolute(definition.ResolveUrl(_debug)));
            return new HtmlString(_style
                ? "<link href=\"" + url + "\" rel=\"stylesheet\" type=\"text/css\" />"
                : "<script src=\"" + url + "\" type=\"text/javascript\"></script>");
        }
    }
}

namespace Orchard.Mvc.Routes {
    public class RouteDescriptor {
        public string Name { get; set; }
        public int Priority { get; set; }
        public RouteBase Route { get; set; }
    }

    public interface IRouteProvider : IDependency {
        void GetRoutes(ICollection<RouteDescriptor> routes);
    }
}

namespace Orchard.Mvc {
    /// <summary>The request's container scope, set by the site for each request.</summary>
    public static class RequestScope {
        public static ILifetimeScope Get(HttpContextBase context) { return (ILifetimeScope)context.Items[typeof(ILifetimeScope)]; }
    }

    /// <summary>Renders the shape, with its wrappers, as the response.</summary>
    public class ShapeResult : ActionResult {
        public ShapeResult(ControllerBase controller, dynamic shape) {
            Controller = controller;
            Shape = shape;
        }

        public ControllerBase Controller { get; private set; }
        public dynamic Shape { get; private set; }

        public override void ExecuteResult(ControllerContext context) {
            var scope = RequestScope.Get(context.HttpContext);
            var display = new DisplayHelper(context, Controller.ViewData, scope.Resolve<IEnumerable<IShapeTableProvider>>());
            context.HttpContext.Response.Write(display.Render(Shape).ToHtmlString());
        }
    }
}

namespace Orchard.Mvc.ViewEngines.Razor {
    public abstract class WebViewPage<TModel> : System.Web.Mvc.WebViewPage<TModel> {
        private DisplayHelper _display;

        private ILifetimeScope Scope { get { return RequestScope.Get(ViewContext.HttpContext); } }
        /// <summary>
        /// T never translates here: NullLocalizer gives back the text formatted with its arguments,
        /// whereas Orchard's views look the text up for the site's culture.
        /// </summary>
        public Localizer T { get { return NullLocalizer.Instance; } }
        public dynamic Display { get { return _display ?? (_display = new DisplayHelper(ViewContext, ViewData, Scope.Resolve<IEnumerable<IShapeTableProvider>>())); } }
        public dynamic New { get { return Scope.Resolve<IShapeFactory>(); } }
        public WorkContext WorkContext { get { return Scope.Resolve<IOrchardServices>().WorkContext; } }
        public ResourceRegister Style { get { return new ResourceRegister(Scope.Resolve<ResourceManager>(), true, Context.IsDebuggingEnabled); } }
        public ResourceRegister Script { get { return new ResourceRegister(Scope.Resolve<ResourceManager>(), false, Context.IsDebuggingEnabled); } }
    }

    public abstract class WebViewPage : WebViewPage<dynamic> { }
}
