/*
 * Displays and edits the cookie detection settings part through Orchard's content driver pipeline.
 * The editor shape belongs to the "login" editor group, which the handler registers on the Site
 * item. On post, the part is bound from the request under the driver's prefix, a success or error
 * notification is queued, and the same editor shape is rebuilt so the form shows again with the
 * bound values.
 */
using System.Web;
using JetBrains.Annotations;
using Mod.CookieDetector.Models;
using Orchard;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;
using Orchard.Localization;
using Orchard.UI.Notify;

namespace Mod.CookieDetector.Drivers
{
    [UsedImplicitly]
    public class CookieDetectionSettingsPartDriver : ContentPartDriver<CookieDetectionSettingsPart>
    {
        /// <summary>
        /// Template name passed to the EditorTemplate shape; it must match the editor view for this
        /// part.
        /// </summary>
        private const string TemplateName = "Parts/CookieDetectionSettingsPart";
        private readonly INotifier _notifier;

        public Localizer T { get; set; }

        public CookieDetectionSettingsPartDriver(INotifier notifier)
        {
            _notifier = notifier;
            T = NullLocalizer.Instance;
        }

        protected override DriverResult Display(CookieDetectionSettingsPart part, string displayType, dynamic shapeHelper)
        {
            return ContentShape("Parts_CookieDetectionSettingsPart",
                () => shapeHelper.Parts_CookieDetectionSettingsPart(ContentItem: part.ContentItem));
        }

        protected override DriverResult Editor(CookieDetectionSettingsPart part, dynamic shapeHelper)
        {
            // OnGroup keeps this editor off the default settings page, so it renders only when the
            // "login" group is requested.
            return ContentShape("Parts_CookieDetectionSettingsPart",
                       () => shapeHelper.EditorTemplate(TemplateName: TemplateName, Model: part, Prefix: Prefix))
                .OnGroup("login");
        }

        protected override DriverResult Editor(CookieDetectionSettingsPart part, IUpdateModel updater, dynamic shapeHelper)
        {
            // Binding writes through the part's property setters straight into its record.
            if (updater.TryUpdateModel(part, Prefix, null, null))
            {
                _notifier.Information(T("CookieDetectionSettingsPart edited successfully"));
            }
            else
            {
                _notifier.Error(T("Error during CookieDetectionSettingsPart update!"));
            }
            // Reusing the GET editor returns the same shape, so the posted values appear in the
            // form again.
            return Editor(part, shapeHelper);
        }
    }
}
