/*
 * Defines the widget content types for two features: the registration feature adds
 * ModalRegistrationWidget and RegistrationWidget, and the login feature adds LoginWidget,
 * ModalLoginWidget and PopboxLoginWidget. Each type pairs its own part with WidgetPart and
 * CommonPart and carries the Widget stereotype. Each migration class belongs to one feature and
 * reports version 1 from Create.
 */
using Contrib.Mod.AccountWidgets.Models;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.MetaData.Builders;
using Orchard.Core.Common.Models;
using Orchard.Core.Contents.Extensions;
using Orchard.Data.Migration;
using Orchard.Environment.Extensions;
using Orchard;

namespace Contrib.Mod.AccountWidgets {
    [OrchardFeature("Contrib.Mod.AccountWidgets.RegistrationWidgets")]
    public class RegistrationWidgetMigrations : DataMigrationImpl {

        public RegistrationWidgetMigrations(IOrchardServices services) {
            Services = services;
        }

        public IOrchardServices Services { get; set; }

        /// <summary>
        /// Create runs when the feature's data migration is first applied, and returning 1 records
        /// schema version 1 for this feature.
        /// </summary>
        public int Create() {
            ContentDefinitionManager.AlterTypeDefinition("ModalRegistrationWidget", type => type
                    .WithPart(typeof(ModalRegistrationWidgetPart).Name)
                    .WithPart("WidgetPart")
                    .WithPart(typeof(CommonPart).Name)
                    .WithSetting("Stereotype", "Widget")
                );

            ContentDefinitionManager.AlterTypeDefinition("RegistrationWidget", type => type
                    .WithPart(typeof(RegistrationWidgetPart).Name)
                    .WithPart("WidgetPart")
                    .WithPart(typeof(CommonPart).Name)
                    .WithSetting("Stereotype", "Widget")
                );

            return 1;
        }
    }

    [OrchardFeature("Contrib.Mod.AccountWidgets.LoginWidgets")]
    public class LoginWidgetMigrations : DataMigrationImpl {

        public LoginWidgetMigrations(IOrchardServices services) {
            Services = services;
        }

        public IOrchardServices Services { get; set; }

        /// <summary>
        /// Follows the same pattern as the registration migration; all three login widget types
        /// share this feature's single version number.
        /// </summary>
        public int Create() {
            ContentDefinitionManager.AlterTypeDefinition("LoginWidget", type => type
                    .WithPart(typeof(LoginWidgetPart).Name)
                    .WithPart("WidgetPart")
                    .WithPart(typeof(CommonPart).Name)
                    .WithSetting("Stereotype", "Widget")
                );

            ContentDefinitionManager.AlterTypeDefinition("ModalLoginWidget", type => type
                    .WithPart(typeof(ModalLoginWidgetPart).Name)
                    .WithPart("WidgetPart")
                    .WithPart(typeof(CommonPart).Name)
                    .WithSetting("Stereotype", "Widget")
                );

            ContentDefinitionManager.AlterTypeDefinition("PopboxLoginWidget", type => type
                    .WithPart(typeof(PopboxLoginWidgetPart).Name)
                    .WithPart("WidgetPart")
                    .WithPart(typeof(CommonPart).Name)
                    .WithSetting("Stereotype", "Widget")
                );

            return 1;
        }
    }
}
