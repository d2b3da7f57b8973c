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
            routes.Add(new RouteDescriptor { Name = "OData", Priority = 10, Route = new Route("odata/{*path}", _routeHandler) });
        }
    }
}
