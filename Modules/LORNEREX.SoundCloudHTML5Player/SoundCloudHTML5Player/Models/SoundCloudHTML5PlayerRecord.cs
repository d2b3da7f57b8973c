/*
 * Holds one row of the SoundCloudHTML5PlayerRecord table, with the two columns created in Create.
 * The properties are virtual so NHibernate-based storage can proxy them.
 */
using System.ComponentModel.DataAnnotations;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Records;

namespace LORNEREX.SoundCloudHTML5Player.Models {
    public class SoundCloudHTML5PlayerRecord : ContentPartRecord {
        private string _trackName;
        private string _trackURL;

        public virtual string TrackName { get => _trackName; set => _trackName = value; }
        public virtual string TrackURL { get => _trackURL; set => _trackURL = value; }
    }
}
