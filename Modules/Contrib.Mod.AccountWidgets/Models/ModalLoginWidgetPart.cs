/*
 * Field-less content part that ModalLoginWidgetPartDriver renders as a ModalLogOn shape.
 */
namespace Contrib.Mod.AccountWidgets.Models {
	using Orchard.ContentManagement;
	using Orchard.Environment.Extensions;

	[OrchardFeature("Contrib.Mod.AccountWidgets.LoginWidgets")]
    public class ModalLoginWidgetPart : ContentPart {
    }
}
