/*
 * Renders the player part: Display passes the track name and URL to a shape for viewing, and the
 * two Editor overloads build and process the admin edit form around the same part.
 */
using LORNEREX.SoundCloudHTML5Player.Models;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;

namespace LORNEREX.SoundCloudHTML5.Drivers {
    public class SoundCloudDriver : ContentPartDriver<SoundCloudHTML5PlayerPart> {
        protected override DriverResult Display(SoundCloudHTML5PlayerPart part, string displayType, dynamic shapeHelper) {
            return ContentShape("Parts_SoundCloudHTML5Player",
                () => shapeHelper.Parts_SoundCloudPlayer(TrackName: part.TrackName, TrackURL: part.TrackURL));
        }

        protected override DriverResult Editor(SoundCloudHTML5PlayerPart part, dynamic shapeHelper) {
            return ContentShape("Parts_SoundCloudHTML5Player_Edit",
                () => shapeHelper.EditorTemplate(TemplateName: "Parts/SoundCloudHTML5Player", Model: part, Prefix: Prefix));
        }

        protected override DriverResult Editor(SoundCloudHTML5PlayerPart part, IUpdateModel updater, dynamic shapeHelper) {
            // Copies the posted fields under this driver's Prefix onto the part. The boolean
            // result is ignored, so the editor shape is rebuilt whether or not binding succeeds.
            updater.TryUpdateModel(part, Prefix, null, null);
            return Editor(part, shapeHelper);
        }
    }
}
