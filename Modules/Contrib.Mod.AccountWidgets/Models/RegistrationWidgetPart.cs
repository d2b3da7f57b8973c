/*
 * Field-less content part that RegistrationWidgetPartDriver renders as a Register shape.
 */
namespace Contrib.Mod.AccountWidgets.Models {
	using Orchard.ContentManagement;
	using Orchard.Environment.Extensions;

	[OrchardFeature("Contrib.Mod.AccountWidgets.RegistrationWidgets")]
    public class RegistrationWidgetPart : ContentPart {
    }
}
