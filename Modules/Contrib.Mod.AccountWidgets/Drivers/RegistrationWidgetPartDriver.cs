/*
 * Displays the registration widget part as a Register shape, which AccountShape wraps with its
 * Register wrapper. The driver belongs to the RegistrationWidgets feature, and Combined holds the
 * single result.
 */
using Contrib.Mod.AccountWidgets.Models;
using Orchard.ContentManagement.Drivers;
using Orchard.Environment.Extensions;

namespace Contrib.Mod.AccountWidgets.Drivers {
    [OrchardFeature("Contrib.Mod.AccountWidgets.RegistrationWidgets")]
    public class RegistrationWidgetPartDriver : ContentPartDriver<RegistrationWidgetPart> {
        protected override DriverResult Display(RegistrationWidgetPart part, string displayType, dynamic shapeHelper) {
            return Combined(
                ContentShape("Register", () => shapeHelper.Register())
            );
        }
    }
}
