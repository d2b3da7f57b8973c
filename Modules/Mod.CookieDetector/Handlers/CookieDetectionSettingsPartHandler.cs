/*
 * Attaches the settings part to the Site content type and stores it in its own table. It also adds
 * a "Login" editor group to the Site item, which gives the driver's login-group editor its own
 * settings page.
 */
using JetBrains.Annotations;
using Mod.CookieDetector.Models;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Handlers;
using Orchard.Data;
using Orchard.Localization;

namespace Mod.CookieDetector.Handlers
{
    [UsedImplicitly]
    public class CookieDetectionSettingsPartHandler : ContentHandler
    {
        public CookieDetectionSettingsPartHandler(IRepository<CookieDetectionSettingsPartRecord> repository)
        {
            Filters.Add(new ActivatingFilter<CookieDetectionSettingsPart>("Site"));
            T = NullLocalizer.Instance;
            Filters.Add(StorageFilter.For(repository));
        }

        public Localizer T { get; set; }

        protected override void GetItemMetadata(GetContentItemMetadataContext context)
        {
            // Other content types are left alone; they do not even get the base metadata from
            // here.
            if (context.ContentItem.ContentType != "Site") return;
            base.GetItemMetadata(context);
            context.Metadata.EditorGroupInfo.Add(new GroupInfo(T("Login")));
        }
    }
}
