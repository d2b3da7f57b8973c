/*
 * Form model the driver fills from a field and binds posted editor values into.
 */
using Contrib.DecoratorField.Settings;

namespace Contrib.DecoratorField.ViewModels {
    public class DecoratorFieldViewModel {
        public string Name { get; set; }
        public HtmlTagDisplay HtmlTag { get; set; }
        public string Parameters { get; set; }
        public string CssClass { get; set; }
    }
}
