/*
 * Displays the login widget part as a LogOn shape, the shape type that AccountShape wraps with its
 * LogOn wrapper. The driver takes part only when the LoginWidgets feature is enabled.
 */
using Contrib.Mod.AccountWidgets.Models;
using Orchard;
using Orchard.ContentManagement.Drivers;
using Orchard.Environment.Extensions;

namespace Contrib.Mod.AccountWidgets.Drivers {
    [OrchardFeature("Contrib.Mod.AccountWidgets.LoginWidgets")]
    public class LoginWidgetPartDriver : ContentPartDriver<LoginWidgetPart> {
        private readonly IOrchardServices _orchardServices;

        public LoginWidgetPartDriver(IOrchardServices orchardServices) {
            _orchardServices = orchardServices;
        }

        protected override DriverResult Display(LoginWidgetPart part, string displayType, dynamic shapeHelper) {
            var shape = _orchardServices.New.LogOn();
            shape.Title("Log On");

            // The lambda builds the LogOn shape only when the part is displayed, and that factory
            // call triggers the wrapper hook.
            return ContentShape("LogOn", () =>
                                         shapeHelper.LogOn()
                );
        }
    }
}
