/*
 * Defines the shared "Bootstrap Settings" category: not advanced, with priority -1.
 */
using Bootstrap.Models;

namespace Bootstrap.Settings {
    public class SettingCategories {
        public static readonly IBootstrapSettingCategory BootstrapSettings = new BootstrapSettingCategory {
            Name = "Bootstrap Settings",
            Priority = -1,
            Advanced = false
        };
    }
}
