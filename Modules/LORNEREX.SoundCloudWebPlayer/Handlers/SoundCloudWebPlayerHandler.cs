/*
 * Registers a storage filter so the track part's record is loaded and saved through the repository
 * together with its content item.
 */
using LORNEREX.SoundCloudWebPlayer.Models;
using Orchard.ContentManagement.Handlers;
using Orchard.Data;

namespace LORNEREX.SoundCloudWebPlayer.Handlers
{
    public class SoundCloudWebPlayerHandler : ContentHandler {
        public SoundCloudWebPlayerHandler(IRepository<SoundCloudTrackPartRecord> repository) {
            Filters.Add(StorageFilter.For(repository));
        }
    }
}
