/*
 * Sets up storage and content types for the module through Orchard migration steps. Create builds
 * the FamilyTreeRecord table as a content part record, plus a standalone FamilyMemberRecord table
 * with its own identity key and a parentId column that links members to each other. It then makes
 * the part attachable and defines a creatable, indexed page type. Create leaves the schema at
 * version 1, after which UpdateFrom1 adds a widget type and moves it to version 2.
 */
using Orchard.ContentManagement.MetaData;
using Orchard.Core.Contents.Extensions;
using Orchard.Data.Migration;
using Orchard.Indexing;
using ZenneVia.FamilyTree.Models;

namespace ZenneVia.FamilyTree {
    public class FamilyTreeDataMigration : DataMigrationImpl {

        // This code is executed when the module is first installed
        public int Create() {

            // Create the family tree records
            SchemaBuilder.CreateTable("FamilyTreeRecord", table => table
                .ContentPartRecord()
                .Column<string>("FamilyName", c => c.WithLength(100))
                .Column<string>("Url")
                .Column<int>("FamilyMemberId")
            );

            // Create the family member records
            SchemaBuilder.CreateTable("FamilyMemberRecord", table => table
                .Column<int>("Id", column => column.PrimaryKey().Identity())
                .Column<string>("name", c => c.WithLength(100))
                .Column<string>("url")
                .Column<decimal>("x")
                .Column<decimal>("y")
                .Column<int>("parentId")
            );

            // Attachable lets FamilyTreePart be added to other content types.
            ContentDefinitionManager.AlterPartDefinition(typeof(FamilyTreePart).Name, cfg => cfg
                .Attachable());
            
            ContentDefinitionManager.AlterTypeDefinition("Zennevia FamilyTree Page", cfg => cfg
                .WithPart("BodyPart")
                    .WithPart("CommonPart")
                    .WithPart("MenuPart")
                    .WithPart("PublishLaterPart")
                    .WithPart("RoutePart")
                    .WithPart("FamilyTreePart")
                    .Creatable()
                    .Indexed());
            // The returned number is the schema version Orchard stores, so UpdateFrom1 runs next.
            return 1;
        }

        public int UpdateFrom1() {
            // The Stereotype setting of Widget marks this type for use as a widget.
            ContentDefinitionManager.AlterTypeDefinition("ZenneviaFamilyTreeWidget", cfg => cfg
                .WithPart("FamilyTreePart")
                .WithPart("WidgetPart")
                .WithPart("CommonPart")
                .WithSetting("Stereotype", "Widget"));
            return 2;
        }
    }
}
