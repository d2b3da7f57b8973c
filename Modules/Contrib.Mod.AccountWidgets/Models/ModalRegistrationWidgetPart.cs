/*
 * Marker part with no fields whose presence triggers the driver's ModalRegister shape.
 */
using Orchard.ContentManagement;
using Orchard.Environment.Extensions;

namespace Contrib.Mod.AccountWidgets.Models
{
    [OrchardFeature("Contrib.Mod.AccountWidgets.RegistrationWidgets")]
    public class ModalRegistrationWidgetPart : ContentPart
    {

    }
}
