/*
 * Creates the table behind the settings part record: ContentPartRecord adds the Id that links a
 * row to its content item, followed by one column per record property.
 */
using System.Data;
using Orchard.Data.Migration;

namespace Mod.CookieDetector {
    public class Migrations : DataMigrationImpl {

        public int Create() {
            //Creating table CookieDetectionSettingsPartRecord
            SchemaBuilder.CreateTable("CookieDetectionSettingsPartRecord", table => table
                .ContentPartRecord()
                .Column("AlertCookieBlockers", DbType.Boolean)
                .Column("TopMessage", DbType.String)
                .Column("BottomMessage", DbType.String)
                .Column("Image", DbType.String)
            );

            // Returning 1 sets the schema version, so any later change needs an UpdateFrom1
            // method.
            return 1;
        }
    }
}
