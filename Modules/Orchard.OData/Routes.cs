using System.Collections.Generic;
using System.Web.Routing;
using Orchard.Mvc.Routes;

namespace Orchard.OData
{
    /// <summary>
    /// Sends every request under odata/ to the OData route handler.
    /// </summary>
    public class Routes : IRouteProvider
    {
        private readonly IODataRouteHandler _routeHandler;

        public Routes(IODataRouteHandler routeHandler) {
            _routeHandler = routeHandler;
        }

        public void GetRoutes(ICollection<RouteDescriptor> routes) {
            // The area in the data tokens keeps MVC from building other modules' and the host's URLs with this catch-all.
            routes.Add(new RouteDescriptor { Name = "OData", Priority = 10, Route = new Route("odata/{*path}", new RouteValueDictionary(),
                new RouteValueDictionary(), new RouteValueDictionary { { "area", "Orchard.OData" } }, _routeHandler) });
        }
    }
}
