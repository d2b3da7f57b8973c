// Stand-in for the CMS host: starts the site (composition, migrations, routes, controllers, views) and gives each request its scope.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Autofac;
using Orchard.Environment;
using Orchard.Mvc;
using Orchard.Mvc.Routes;

namespace Orchard.Web {
    public class MvcApplication : HttpApplication {
        private static IContainer _container;

        protected void Application_Start() {
            // Each extension folder, e.g. "~/Modules/So.CustomShapes/", is named by its module id (assembly name).
            var extensions = new[] { "~/Modules/", "~/Themes/" }
                .Where(kind => Directory.Exists(Server.MapPath(kind)))
                .SelectMany(kind => Directory.GetDirectories(Server.MapPath(kind)).Select(dir => kind + Path.GetFileName(dir) + "/"))
                .ToList();
            // A folder counts as an extension only by its name, which must match an assembly the
            // site can already load. Orchard instead discovers extensions from their Module.txt or
            // Theme.txt manifests.
            var assemblies = extensions.Select(path => Assembly.Load(path.Split('/')[2])).ToList();
            var host = typeof(MvcApplication).Assembly;

            _container = OrchardStarter.CreateContainer(assemblies, builder =>
                builder.RegisterAssemblyTypes(assemblies.Concat(new[] { host }).ToArray())
                    .Where(t => typeof(IController).IsAssignableFrom(t) && !t.IsAbstract).AsSelf().InstancePerDependency());

            RegisterRoutes(RouteTable.Routes, assemblies);
            ControllerBuilder.Current.SetControllerFactory(new ScopeControllerFactory(assemblies.Concat(new[] { host })));
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new ExtensionViewEngine(extensions));
        }

        private void RegisterRoutes(RouteCollection routes, IEnumerable<Assembly> modules) {
            // Route providers and the route handlers they hold live as long as the site.
            var descriptors = new List<RouteDescriptor>();
            foreach (var provider in _container.Resolve<IEnumerable<IRouteProvider>>()) provider.GetRoutes(descriptors);
            foreach (var descriptor in descriptors.OrderByDescending(d => d.Priority)) routes.Add(descriptor.Name, descriptor.Route);

            routes.MapRoute("Admin", "Admin", new { controller = "Admin", action = "Index" });
            routes.MapRoute("Settings", "Admin/Settings/{groupId}", new { controller = "Settings", action = "Index", groupId = "" });
            routes.MapRoute("AdminContents", "Admin/{controller}/{action}/{id}", new { action = "Index", id = UrlParameter.Optional },
                new { controller = "Contents|Fields|ImportExport" });
            routes.MapRoute("Item", "Contents/Item/{id}", new { controller = "Item", action = "Display" });
            routes.MapRoute("Home", "", new { controller = "Admin", action = "Index" });
            foreach (var module in modules.Select(a => a.GetName().Name)) {
                var route = new Route(module + "/{controller}/{action}/{id}",
                    new RouteValueDictionary { { "area", module }, { "action", "Index" }, { "id", UrlParameter.Optional } },
                    new RouteValueDictionary(), new RouteValueDictionary { { "area", module } }, new MvcRouteHandler());
                routes.Add(module, route);
            }
        }

        protected void Application_BeginRequest() {
            Context.Items[typeof(ILifetimeScope)] = _container.BeginLifetimeScope();
        }

        /// <summary>No sign-in: every visitor is the site owner, signed in.</summary>
        protected void Application_AuthenticateRequest() {
            Context.User = new GenericPrincipal(new GenericIdentity("admin"), new string[0]);
        }

        protected void Application_EndRequest() {
            var scope = Context.Items[typeof(ILifetimeScope)] as IDisposable;
            if (scope != null) scope.Dispose();
        }
    }

    /// <summary>Builds controllers from the request's scope: a module's (area = module id) or the host's own.</summary>
    public class ScopeControllerFactory : DefaultControllerFactory {
        private readonly List<Type> _controllers;

        public ScopeControllerFactory(IEnumerable<Assembly> assemblies) {
            _controllers = assemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(IController).IsAssignableFrom(t) && !t.IsAbstract).ToList();
        }

        protected override Type GetControllerType(RequestContext requestContext, string controllerName) {
            var area = requestContext.RouteData.DataTokens["area"] as string ?? requestContext.RouteData.Values["area"] as string;
            var assembly = area ?? typeof(MvcApplication).Assembly.GetName().Name;
            return _controllers.FirstOrDefault(t => t.Assembly.GetName().Name == assembly
                && string.Equals(t.Name, controllerName + "Controller", StringComparison.OrdinalIgnoreCase));
        }

        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType) {
            if (controllerType == null) throw new HttpException(404, "Not found: " + requestContext.HttpContext.Request.Path);
            return (IController)RequestScope.Get(requestContext.HttpContext).Resolve(controllerType);
        }
    }

    /// <summary>
    /// Finds views in the host's Views folder and each extension's; shape templates (Parts.X, EditorTemplates/…)
    /// are found in any extension, the theme's first.
    /// </summary>
    public class ExtensionViewEngine : RazorViewEngine {
        public ExtensionViewEngine(IEnumerable<string> extensionPaths) {
            var paths = extensionPaths.OrderBy(p => p.StartsWith("~/Themes") ? 0 : 1).ToList();
            AreaViewLocationFormats = AreaPartialViewLocationFormats = new[] {
                "~/Modules/{2}/Views/{1}/{0}.cshtml", "~/Themes/{2}/Views/{1}/{0}.cshtml"
            };
            ViewLocationFormats = PartialViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml" }
                .Concat(paths.Select(p => p + "Views/{0}.cshtml"))
                .Concat(new[] { "~/Views/{0}.cshtml", "~/Views/Shared/{0}.cshtml" }).ToArray();
            FileExtensions = new[] { "cshtml" };
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath) {
            return System.Web.Hosting.HostingEnvironment.VirtualPathProvider.FileExists(virtualPath);
        }
    }
}
