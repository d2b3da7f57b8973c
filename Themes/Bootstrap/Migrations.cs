/*
 * Creates and upgrades the theme's three tables: features with an Enabled flag, variables and
 * settings. Each table has an identity Id and a Name column. A fresh install runs Create and lands
 * at version 3 directly. A version-1 install runs UpdateFrom1 and then UpdateFrom2.
 */
using Orchard.Data.Migration;

namespace Bootstrap {
    public class Migrations : DataMigrationImpl {
        public int Create() {
            SchemaBuilder.CreateTable("BootstrapFeatureRecord", builder => builder
                .Column<int>("Id", c => c.PrimaryKey().Identity())
                .Column<string>("Name")
                .Column<bool>("Enabled"));

            SchemaBuilder.CreateTable("BootstrapVariableRecord", builder => builder
                .Column<int>("Id", c => c.PrimaryKey().Identity())
                .Column<string>("Name")
                .Column<string>("Value"));

            SchemaBuilder.CreateTable("BootstrapSettingRecord", builder => builder
                .Column<int>("Id", c => c.PrimaryKey().Identity())
                .Column<string>("Name")
                .Column<string>("Value"));

            // Returning 3 records the schema as current, so neither UpdateFrom method runs after
            // Create.
            return 3;
        }

        /// <summary>
        /// Drops the LastChanged columns that version 1 had; the setting table does not exist yet
        /// at this step.
        /// </summary>
        public int UpdateFrom1() {
            SchemaBuilder.AlterTable("BootstrapFeatureRecord", builder => builder
                .DropColumn("LastChanged"));

            SchemaBuilder.AlterTable("BootstrapVariableRecord", builder => builder
                .DropColumn("LastChanged"));

            return 2;
        }

        /// <summary>
        /// Builds the same setting table Create makes, so upgraded installs end with the same
        /// schema as fresh ones.
        /// </summary>
        public int UpdateFrom2() {
            SchemaBuilder.CreateTable("BootstrapSettingRecord", builder => builder
                .Column<int>("Id", c => c.PrimaryKey().Identity())
                .Column<string>("Name")
                .Column<string>("Value"));

            return 3;
        }

    }
}
