/*
 * Displays the popbox login widget part as a PopboxLogOn shape under the LoginWidgets feature.
 * Shapes.IsLogOn matches only the exact name LogOn, so AccountShape adds no account wrapper to
 * this shape.
 */
using Contrib.Mod.AccountWidgets.Models;
using Orchard;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;
using Orchard.Environment.Extensions;
using Orchard.UI.Notify;

namespace Contrib.Mod.AccountWidgets.Drivers {
    [OrchardFeature("Contrib.Mod.AccountWidgets.LoginWidgets")]
    public class PopboxLoginWidgetPartDriver : ContentPartDriver<PopboxLoginWidgetPart> {
        private readonly IOrchardServices _orchardServices;

        public PopboxLoginWidgetPartDriver(
            IOrchardServices orchardServices) {
            _orchardServices = orchardServices;
        }

        protected override DriverResult Display(PopboxLoginWidgetPart part, string displayType, dynamic shapeHelper) {
            // The placement key and the shape type share the name PopboxLogOn, and the shape is
            // built only when displayed.
            return ContentShape("PopboxLogOn", () => shapeHelper.PopboxLogOn());
        }
    }
}
