/*
 * Declares two switch settings, fluidLayout and fixedNavbar, with display names and category
 * positions, and gives them defaults of "false" and "true" through the defaults context.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Settings {
    public class ThemeSettings : IBootstrapSetting, IBootstrapDefaults, Orchard.IDependency {
        public void Describe(SettingDescriptionContext context) {
            context
                .Describe("fluidLayout", setting => setting.WithDisplayName("Fluid Layout")
                    .WithCategory(SettingCategories.BootstrapSettings, 1)
                    .Switch())
                .Describe("fixedNavbar", setting => setting.WithDisplayName("Fixed Navbar")
                    .WithCategory(SettingCategories.BootstrapSettings, 4)
                    .Switch());
        }
        public int Priority { get { return 0; }}

        public void Define(BootstrapDefaultSettingsContext context) {
            // Defaults are passed as strings, and they use the same names as in Describe, so each
            // described switch gets a value.
            context
                .Setting("fluidLayout", setting => setting.WithValue("false"))
                .Setting("fixedNavbar", setting => setting.WithValue("true"));

        }
    }
}
