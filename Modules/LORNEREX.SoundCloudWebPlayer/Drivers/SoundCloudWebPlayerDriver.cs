/*
 * Builds the display and editor shapes for the track part. Display passes the two stored values to
 * the Parts_SoundCloudTrack shape. The POST editor binds the submitted fields into the part, then
 * reuses the GET editor so the form comes back with the bound values and any validation errors.
 */
using LORNEREX.SoundCloudWebPlayer.Models;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;
using Orchard.ContentManagement.Handlers;

namespace LORNEREX.SoundCloudWebPlayer.Drivers
{
    public class SoundCloudWebPlayerDriver : ContentPartDriver<SoundCloudTrackPart> {
        protected override DriverResult Display(SoundCloudTrackPart part, string displayType, dynamic shapeHelper) {
            return ContentShape("Parts_SoundCloudTrack", () =>
                shapeHelper.Parts_SoundCloudTrack(
                    TrackName: part.TrackName,
                    TrackLocation: part.TrackLocation));
        }

        //GET
        protected override DriverResult Editor(SoundCloudTrackPart part, dynamic shapeHelper) {
            return ContentShape("Parts_SoundCloudTrack_Edit",
                    () => shapeHelper.EditorTemplate(
                        TemplateName: "Parts/SoundCloudTrack",
                        Model: part,
                        Prefix: Prefix));
        }

        //POST
        protected override DriverResult Editor(SoundCloudTrackPart part, IUpdateModel updater, dynamic shapeHelper) {
            // Prefix keeps this part's form fields apart from those of other parts in the same
            // editor.
            updater.TryUpdateModel(part, Prefix, null, null);
            return Editor(part, shapeHelper);
        }
    }
}
