/*
 * Covers the two SoundCloud modules: the HTML5 player part and the track part each report errors
 * for empty input, store posted values and expose them on their display shapes. The migration test
 * checks both tables' columns and the content type and part settings. The HTML5 player's content
 * type is named "SoundCloudHTML5PlayerRecord", the same as its record table.
 */
using System.Linq;
using LORNEREX.SoundCloudHTML5Player.Models;
using LORNEREX.SoundCloudWebPlayer.Models;
using Orchard.ContentManagement.MetaData;
using Orchard.Data;
using Orchard.Data.Migration.Schema;
using Xunit;

namespace Site.Tests {
    public class SoundCloudTests {
        [Fact]
        public void The_html5_player_part_edits_displays_and_requires_its_fields() {
            using (var host = new TestHost()) {
                var item = host.Create("SoundCloudHTML5PlayerRecord");
                // Only TrackName is posted, and empty, yet two entries carry errors.
                var empty = new FormUpdater("SoundCloudHTML5PlayerPart.TrackName", "");
                host.Content.UpdateEditor(item, empty);
                Assert.Equal(2, empty.ModelState.Count(m => m.Value.Errors.Any()));

                host.Content.UpdateEditor(item, new FormUpdater("SoundCloudHTML5PlayerPart.TrackName", "Song", "SoundCloudHTML5PlayerPart.TrackURL", "http://example.test/s.mp3"));
                var display = TestHost.Single(host.Content.BuildDisplay(item));
                Assert.Equal("Parts_SoundCloudPlayer", display.Metadata.Type);
                Assert.Equal("Song", display.TrackName);
                // TrackURL is read from the repository row with the item's id, showing the value
                // was stored in the record.
                Assert.Equal("http://example.test/s.mp3", host.Resolve<IRepository<SoundCloudHTML5PlayerRecord>>().Get(item.Id).TrackURL);
            }
        }

        [Fact]
        public void The_track_part_edits_displays_and_keeps_values_in_record_and_item() {
            using (var host = new TestHost()) {
                var item = host.Create("SoundCloudTrack");
                var empty = new FormUpdater("SoundCloudTrackPart.TrackName", "", "SoundCloudTrackPart.TrackLocation", "");
                host.Content.UpdateEditor(item, empty);
                // Keys are sorted so the assert does not depend on the order the errors were
                // added.
                Assert.Equal(new[] { "SoundCloudTrackPart.TrackLocation", "SoundCloudTrackPart.TrackName" }, empty.ModelState.Where(m => m.Value.Errors.Any()).Select(m => m.Key).OrderBy(k => k));

                var editor = TestHost.Single(host.Content.UpdateEditor(item, new FormUpdater("SoundCloudTrackPart.TrackName", "Song", "SoundCloudTrackPart.TrackLocation", "http://example.test/t")));
                Assert.Equal("Parts/SoundCloudTrack", editor.TemplateName);
                var display = TestHost.Single(host.Content.BuildDisplay(item));
                Assert.Equal("Parts_SoundCloudTrack", display.Metadata.Type);
                Assert.Equal("http://example.test/t", display.TrackLocation);
                Assert.Equal("Song", host.Resolve<IRepository<SoundCloudTrackPartRecord>>().Get(item.Id).TrackName);
                // TrackName is also kept in item.Data under its prefixed key, so the value sits in
                // both the record and the item.
                Assert.Equal("Song", item.Data["SoundCloudTrackPart.TrackName"]);
            }
        }

        [Fact]
        public void Migrations_create_the_tables_and_types() {
            using (var host = new TestHost()) {
                var tables = host.Resolve<SchemaStore>().Tables;
                // Each table has Id first and then the part's fields.
                Assert.Equal(new[] { "Id", "TrackName", "TrackURL" }, tables["SoundCloudHTML5PlayerRecord"].Columns.Select(c => c.Name));
                Assert.Equal(new[] { "Id", "TrackName", "TrackLocation" }, tables["SoundCloudTrackPartRecord"].Columns.Select(c => c.Name));
                var definitions = host.Resolve<IContentDefinitionManager>();
                Assert.Equal("True", definitions.GetPartDefinition("SoundCloudHTML5PlayerPart").Settings["ContentPartSettings.Attachable"]);
                Assert.Equal("True", definitions.GetTypeDefinition("SoundCloudHTML5PlayerRecord").Settings["ContentTypeSettings.Creatable"]);
                var track = definitions.GetTypeDefinition("SoundCloudTrack");
                Assert.Equal("True", track.Settings["ContentTypeSettings.Creatable"]);
                // The track type carries SoundCloudTrackPart among its parts.
                Assert.Contains("SoundCloudTrackPart", track.Parts.Select(p => p.PartDefinition.Name));
            }
        }
    }
}
