/*
 * Adds a storage filter so every content item carrying the player part loads and saves its record
 * through the injected repository.
 */
using LORNEREX.SoundCloudHTML5Player.Models;
using Orchard.ContentManagement.Handlers;
using Orchard.Data;

namespace LORNEREX.SoundCloudHTML5Player.Handlers {
    public class SoundCloudHTML5PlayerHandler : ContentHandler {
        public SoundCloudHTML5PlayerHandler(IRepository<SoundCloudHTML5PlayerRecord> repository) {
            Filters.Add(StorageFilter.For(repository));
        }
    }
}
