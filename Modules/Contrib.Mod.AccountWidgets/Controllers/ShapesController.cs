/*
 * Returns the LogOn and Register shapes as action results, each newly built from the shape factory
 * and rendered through ShapeResult.
 */
using Orchard;
using System.Web.Mvc;
using Orchard.Mvc;

namespace Contrib.Mod.AccountWidgets.Controllers {
    public class ShapesController : Controller {
        private readonly IOrchardServices _orchardServices;

        public ShapesController(IOrchardServices orchardServices) {
            _orchardServices = orchardServices;
        }

        public ActionResult LoginShape() {
            // Building the shape through the factory raises the creation event, so AccountShape
            // attaches its LogOn wrapper before rendering.
            var shape = _orchardServices.New.LogOn();

            return new ShapeResult(this, shape);
        }

        public ActionResult RegisterShape() {
            var shape = _orchardServices.New.Register();

            return new ShapeResult(this, shape);
        }
    }
}
