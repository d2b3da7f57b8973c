/*
 * Pairs a persisted record with the content part that exposes it. The part's properties read and
 * write the record's columns through Retrieve and Store.
 */
using Orchard.ContentManagement;
using Orchard.ContentManagement.Records;
using System.ComponentModel.DataAnnotations;

namespace LORNEREX.SoundCloudWebPlayer.Models
{
    public class SoundCloudTrackPartRecord : ContentPartRecord {
        /// <summary>
        /// The members are virtual so NHibernate can proxy the record.
        /// </summary>
        public virtual string TrackName { get; set; }
        public virtual string TrackLocation { get; set; }
    }

    public class SoundCloudTrackPart : ContentPart<SoundCloudTrackPartRecord> {
        [Required]
        public string TrackName {
            get { return Retrieve(r => r.TrackName); }
            set { Store(r => r.TrackName, value); }
        }

        [Required]
        public string TrackLocation {
            get { return Retrieve(r => r.TrackLocation); }
            set { Store(r => r.TrackLocation, value); }
        }
    }
}
