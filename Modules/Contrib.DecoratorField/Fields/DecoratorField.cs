/*
 * Keeps the tag, parameters and CSS class in field storage under keys that the driver's import and
 * export also use. Setters store null as empty; getters may still return null before any save.
 */
using Orchard.ContentManagement;
using Orchard.Environment.Extensions;

namespace Contrib.DecoratorField.Fields {
    [OrchardFeature("DecoratorField")]
    public class DecoratorField : ContentField {
        
        public string HtmlTag    {
            get { return Storage.Get<string>("HtmlTag"); }
            set { Storage.Set("HtmlTag", value ?? string.Empty); }
        }

        public string Parameters {
            get { return Storage.Get<string>("Parameters"); }
            set { Storage.Set("Parameters", value ?? string.Empty); }
        }

        public string CssClass {
            get { return Storage.Get<string>("CssClass"); }
            set { Storage.Set("CssClass", value ?? string.Empty); }
        }
    }
}
