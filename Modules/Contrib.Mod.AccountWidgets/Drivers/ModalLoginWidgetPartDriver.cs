/*
 * Displays the modal login widget part as a ModalLogOn shape under the LoginWidgets feature.
 * Shapes.IsLogOn matches only the exact name LogOn, so AccountShape adds no account wrapper to
 * this shape.
 */
using Contrib.Mod.AccountWidgets.Models;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;
using Orchard.Environment.Extensions;
using Orchard.UI.Notify;
using Orchard;

namespace Contrib.Mod.AccountWidgets.Drivers {
    [OrchardFeature("Contrib.Mod.AccountWidgets.LoginWidgets")]
    public class ModalLoginWidgetPartDriver : ContentPartDriver<ModalLoginWidgetPart> {
        private readonly IOrchardServices _orchardServices;

        public ModalLoginWidgetPartDriver(
            IOrchardServices orchardServices) {
            _orchardServices = orchardServices;
        }

        protected override DriverResult Display(ModalLoginWidgetPart part, string displayType, dynamic shapeHelper) {
            // The placement key and the shape type share the name ModalLogOn, and the shape is
            // built only when displayed.
            return ContentShape("ModalLogOn", () => shapeHelper.ModalLogOn());
        }
    }
}
