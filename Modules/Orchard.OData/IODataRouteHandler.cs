using System.Web.Routing;

namespace Orchard.OData
{
    /// <summary>
    /// The route handler that serves the OData feed.
    /// </summary>
    public interface IODataRouteHandler : IRouteHandler, IDependency
    {
    }
}
