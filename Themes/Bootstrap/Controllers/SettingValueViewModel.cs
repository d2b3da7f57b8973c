using System.Collections.Generic;

namespace Bootstrap.Controllers {
    /// <summary>
    /// One theme setting's value, held as text, with how the settings screen edits it.
    /// </summary>
    public class SettingValueViewModel {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
        public bool IsSwitch { get; set; }
        public bool HasChoices { get; set; }
        public IEnumerable<string> Choices { get; set; }
    }
}
