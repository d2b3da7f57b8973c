/*
 * Pairs a setting name with a default string; WithValue overwrites it and returns this instance
 * for chaining.
 */
namespace Bootstrap.Services {
    public class SettingDefaultDescriptor
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public SettingDefaultDescriptor WithValue(string value)
        {
            Value = value;
            return this;
        }
    }
}
