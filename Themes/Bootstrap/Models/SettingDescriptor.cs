/*
 * A setting is described through chained calls, where each With method and Switch sets properties
 * and returns the same instance. HasChoices is worked out from Choices on each read and is not
 * stored.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bootstrap.Models {
    /// <summary>
    /// One theme setting as described by its provider; the fluent methods change this descriptor and return it.
    /// </summary>
    public class SettingDescriptor {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public IBootstrapSettingCategory Category { get; set; }
        public int DisplayPriority { get; set; }
        public bool IsSwitch { get; set; }
        public IEnumerable<string> Choices { get; set; }
        /// <summary>
        /// False for null or empty Choices: Choices = new string[0] gives false, and { "a", "b" }
        /// gives true.
        /// </summary>
        public bool HasChoices { get { return Choices != null && Choices.Any(); } }

        public SettingDescriptor WithDisplayName(string displayName) {
            DisplayName = displayName;
            return this;
        }

        public SettingDescriptor WithCategory(IBootstrapSettingCategory category, int displayPriority) {
            Category = category;
            DisplayPriority = displayPriority;
            return this;
        }

        public SettingDescriptor Switch() {
            IsSwitch = true;
            return this;
        }
    }
}
