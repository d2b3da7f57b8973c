/*
 * Publishes the theme's fixed URLs to Orchard routing: five admin pages under admin/bootstrap and
 * one stylesheet path. No route has URL parameters, so each matches only its literal path, and its
 * defaults alone pick the controller and action. The collection overload copies the array
 * overload, so both yield the same six routes.
 */
using Orchard.Mvc.Routes;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Routing;

namespace Bootstrap
{
    /// <summary>
    /// Holds no fields, so the routes it produces do not depend on earlier calls.
    /// </summary>
    public class Routes : IRouteProvider
    {
        /// <summary>
        /// Each call builds new Route objects rather than returning a cached array.
        /// </summary>
        public IEnumerable<RouteDescriptor> GetRoutes()
        {
            // Maps fixed admin URLs to the Admin controller actions that the menu links to. A URL
            // is needed here for each action the menu exposes. The last route serves the debug
            // stylesheet path through the Bootstrap controller's Build action, with priority 1000.
            return new[] {
                new RouteDescriptor {
                    // The Route arguments are, in order: the URL; defaults naming the area,
                    // controller and action; an empty constraints set; and data tokens whose area
                    // entry tells MVC to resolve the controller within the Bootstrap area. Every
                    // route in this array follows the same layout, and only the debug stylesheet
                    // route sets a Priority.
                    Route = new Route(
                        "admin/bootstrap/import",
						new RouteValueDictionary {
                            {"area", "Bootstrap"},
							{"controller", "Admin"},
							{"action", "Import"}
						},
						new RouteValueDictionary(),
                        new RouteValueDictionary {
                            {"area", "Bootstrap"}
                        },
                        new MvcRouteHandler())
                },
                new RouteDescriptor {
                    Route = new Route(
                        "admin/bootstrap/export",
						new RouteValueDictionary {
                            {"area", "Bootstrap"},
							{"controller", "Admin"},
							{"action", "Export"}
						},
						new RouteValueDictionary(),
                        new RouteValueDictionary {
                            {"area", "Bootstrap"}
                        },
                        new MvcRouteHandler())
                },
                new RouteDescriptor {
                    Route = new Route(
                        "admin/bootstrap/settings",
						new RouteValueDictionary {
                            {"area", "Bootstrap"},
							{"controller", "Admin"},
							{"action", "Settings"}
						},
						new RouteValueDictionary(),
                        new RouteValueDictionary {
                            {"area", "Bootstrap"}
                        },
                        new MvcRouteHandler())
                },
                new RouteDescriptor {
                    Route = new Route(
                        "admin/bootstrap/features",
						new RouteValueDictionary {
                            {"area", "Bootstrap"},
							{"controller", "Admin"},
							{"action", "Features"}
						},
						new RouteValueDictionary(),
                        new RouteValueDictionary {
                            {"area", "Bootstrap"}
                        },
                        new MvcRouteHandler())
                },
                new RouteDescriptor {
                    Route = new Route(
                        "admin/bootstrap/variables",
						new RouteValueDictionary {
                            {"area", "Bootstrap"},
							{"controller", "Admin"},
							{"action", "Variables"}
						},
						new RouteValueDictionary(),
                        new RouteValueDictionary {
                            {"area", "Bootstrap"}
                        },
                        new MvcRouteHandler())
                },
                new RouteDescriptor {
                    Route = new Route(
                        "Themes/Bootstrap/Styles/bootstrap.debug.css",
						new RouteValueDictionary {
                            {"area", "Bootstrap"},
                            {"controller", "Bootstrap"},
                            {"action", "Build"}
						},
                        new RouteValueDictionary(),
                        new RouteValueDictionary {
                            {"area", "Bootstrap"}
                        },
                        new MvcRouteHandler()),
                    Priority = 1000
                }
            };
        }

        /// <summary>
        /// Appends the array's descriptors, in order, to the caller's collection. Nothing already
        /// in the collection is removed or checked for duplicates.
        /// </summary>
        public void GetRoutes(ICollection<RouteDescriptor> routes)
        {
            foreach (var routeDescriptor in GetRoutes())
                routes.Add(routeDescriptor);
        }
    }
}
