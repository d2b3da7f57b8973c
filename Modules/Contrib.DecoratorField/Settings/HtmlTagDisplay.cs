/*
 * Tags offered for a decorator field; div is the fallback for unparsable values.
 */
namespace Contrib.DecoratorField.Settings {
    public enum HtmlTagDisplay {
        div, 
        span,
        br
    }
}
