/*
 * Holds one named variable and its value, both as plain strings.
 */
namespace Bootstrap.Controllers {
    public class VariableValueViewModel {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
