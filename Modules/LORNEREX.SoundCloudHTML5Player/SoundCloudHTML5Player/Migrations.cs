/*
 * Builds the module's schema in three ordered steps. It first creates a table with the part's two
 * string columns, then marks the part as attachable, then defines a creatable, indexed content
 * type that uses the part.
 */
using Orchard.ContentManagement.MetaData;
using Orchard.Core.Contents.Extensions;
using Orchard.Data.Migration;
using Orchard.Indexing;

namespace LORNEREX.SoundCloudHTML5Player {
    public class Migrations : DataMigrationImpl {

        public int Create() {
            SchemaBuilder.CreateTable("SoundCloudHTML5PlayerRecord", table => table
                .ContentPartRecord()
                .Column<string>("TrackName")
                .Column<string>("TrackURL"));

            // Each method's return value is stored as the schema version, which decides which
            // UpdateFromN step runs next.
            return 1;
        }

        public int UpdateFrom1() {
            ContentDefinitionManager.AlterPartDefinition("SoundCloudHTML5PlayerPart", builder => builder
                .Attachable());

            return 2;
        }

        public int UpdateFrom2() {
            // This content type is named SoundCloudHTML5PlayerRecord, the same name as the table.
            ContentDefinitionManager.AlterTypeDefinition("SoundCloudHTML5PlayerRecord", cfg => cfg.
                WithPart("SoundCloudHTML5PlayerPart").
                Creatable().
                Indexed());

            return 3;
        }
    }
}
