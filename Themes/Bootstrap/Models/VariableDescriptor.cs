/*
 * Describes a named variable and where it is displayed: its section and its priority within the
 * display order.
 */
namespace Bootstrap.Models {
    public class VariableDescriptor {
        public string Name { get; set; }
        public int DisplayPriority { get; set; }
        public IBootstrapVariableSection Section { get; set; }

        /// <summary>
        /// Sets both fields on this same instance rather than a copy, and returns it so that calls
        /// can be chained.
        /// </summary>
        public VariableDescriptor WithSection (IBootstrapVariableSection section, int displayPriority) {
            Section = section;
            DisplayPriority = displayPriority;
            return this;
        }
    }
}
