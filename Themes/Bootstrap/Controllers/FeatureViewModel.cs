/*
 * Carries one feature's name, display label and on/off state for a view.
 */
namespace Bootstrap.Controllers {
    public class FeatureViewModel {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool Enabled { get; set; }
    }
}
