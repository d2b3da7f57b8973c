/*
 * Displays the modal registration widget by emitting one ModalRegister shape for any item carrying
 * ModalRegistrationWidgetPart; no editor and no stored data are involved.
 */
using Contrib.Mod.AccountWidgets.Models;
using Orchard.ContentManagement.Drivers;
using Orchard.Environment.Extensions;

namespace Contrib.Mod.AccountWidgets.Drivers {
    [OrchardFeature("Contrib.Mod.AccountWidgets.RegistrationWidgets")]
    public class ModalRegistrationWidgetPartDriver : ContentPartDriver<ModalRegistrationWidgetPart> {
        public ModalRegistrationWidgetPartDriver()
        {
            
        }

        protected override DriverResult Display(ModalRegistrationWidgetPart part, string displayType, dynamic shapeHelper) {
            // Placement decides where the ModalRegister shape renders.
            return Combined(
                ContentShape("ModalRegister", () => shapeHelper.ModalRegister())
                );
        }
    }
}
