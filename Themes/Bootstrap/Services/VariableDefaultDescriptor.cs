/*
 * Pairs a variable name with a default string; WithValue overwrites it and returns this instance
 * for chaining.
 */
namespace Bootstrap.Services {
    public class VariableDefaultDescriptor
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public VariableDefaultDescriptor WithValue(string value)
        {
            Value = value;
            return this;
        }
    }
}
