/*
 * Hands requests for this route to the OData HTTP handler. The handler is injected through the
 * constructor, and the same instance is returned for every request regardless of the request
 * context.
 */
using System.Web;
using System.Web.Routing;

namespace Orchard.OData
{
    /// <summary>
    /// Provides a <see cref="IRouteHandler"/> for <see cref="Orchard.OData"/>.
    /// </summary>
    public sealed class ODataRouteHandler : IODataRouteHandler, IRouteHandler, IDependency
    {
        private readonly Services.IODataHttpHandler oDataHttpHandler;

        public ODataRouteHandler(Services.IODataHttpHandler oDataHttpHandler) {
            this.oDataHttpHandler = oDataHttpHandler;
        }

        IHttpHandler IRouteHandler.GetHttpHandler(RequestContext requestContext)
        {
            return oDataHttpHandler;
        }
    }
}
