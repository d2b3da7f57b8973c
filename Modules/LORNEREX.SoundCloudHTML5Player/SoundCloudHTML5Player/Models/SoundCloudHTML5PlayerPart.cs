/*
 * Exposes the track name and URL as part properties, forwarding every get and set straight to the
 * stored record. Both carry Required, which is checked when the editor binds posted values.
 */
using System.ComponentModel.DataAnnotations;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Records;

namespace LORNEREX.SoundCloudHTML5Player.Models {
    public class SoundCloudHTML5PlayerPart : ContentPart<SoundCloudHTML5PlayerRecord> {
        [Required]
        public string TrackName {
            get { return Record.TrackName; }
            set { Record.TrackName = value; }
        }

        [Required]
        public string TrackURL {
            get { return Record.TrackURL; }
            set { Record.TrackURL = value; }
        }
    }
}
