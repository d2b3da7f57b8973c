using System.Web;

namespace Orchard.OData.Services
{
    /// <summary>
    /// Answers the OData feed's requests: the service document, the metadata and one entity set a request.
    /// </summary>
    public interface IODataHttpHandler : IHttpHandler, IDependency
    {
    }
}
