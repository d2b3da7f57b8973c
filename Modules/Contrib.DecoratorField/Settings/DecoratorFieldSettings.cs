/*
 * Field-definition settings read by the driver and the settings editor; HasParameters turns token
 * replacement on.
 */
namespace Contrib.DecoratorField.Settings {
    public class DecoratorFieldSettings {
        public HtmlTagDisplay HtmlTag      { get; set; }
        public bool           HasParameters { get; set; }
        public string         Parameters   { get; set; }
        public string         CssClass     { get; set; }
    }
}
