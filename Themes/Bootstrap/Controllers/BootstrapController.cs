/*
 * Returns the build service's output as a UTF-8 text/css response, calling the builder again on
 * every Build request.
 */
using System.Text;
using System.Web.Mvc;
using Bootstrap.Services;

namespace Bootstrap.Controllers {
    public class BootstrapController : Controller {
        private readonly IBootstrapBuildService _builder;

        public BootstrapController(IBootstrapBuildService builder) {
            _builder = builder;
        }
        
        public ActionResult Build() {
            var compiledCss = _builder.Build();
            // The charset is sent with the content type so that clients decode the compiled
            // stylesheet as UTF-8.
            return Content(compiledCss, "text/css", Encoding.UTF8);
        }
    }
}
