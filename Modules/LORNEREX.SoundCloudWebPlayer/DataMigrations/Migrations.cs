/*
 * Defines the database table and content metadata for SoundCloud tracks in numbered steps. Orchard
 * runs Create on a fresh install and stores the number it returns. It then calls each UpdateFromN
 * whose N matches the stored version, so the steps always chain from 1 to 2 to 3 in order.
 */
using System.Data;
using Orchard.ContentManagement.MetaData;
using Orchard.Core.Contents.Extensions;
using Orchard.Data.Migration;
using Orchard.Indexing;

namespace LORNEREX.SoundCloudWebPlayer.DataMigrations {
    public class Migrations : DataMigrationImpl {
        public int Create() {
            // ContentPartRecord adds the Id column that ties each row to its content item.
            SchemaBuilder.CreateTable("SoundCloudTrackPartRecord", table => table
                .ContentPartRecord()
                .Column("TrackName", DbType.String)
                .Column("TrackLocation", DbType.String)
                );

            return 1;
        }

        public int UpdateFrom1() {
            ContentDefinitionManager.AlterPartDefinition("SoundCloudTrackPart",
                builder => builder.Attachable());

            return 2;
        }

        public int UpdateFrom2() {
            ContentDefinitionManager.AlterTypeDefinition("SoundCloudTrack",
                cfg => cfg.WithPart("CommonPart")
                    .WithPart("RoutePart")
                    .WithPart("SoundCloudTrackPart")
                    .WithPart("BodyPart")
                    .WithPart("CommentsPart")
                    .WithPart("TagsPart")
                    .WithPart("LocalizationPart")
                    .Creatable()
                    .Indexed());

            return 3;
        }
    }
}
