/*
 * Declares default values for the Bootstrap stylesheet variables, one class per variable, and
 * registers each variable under a VariableSections group. Each class does two jobs. Describe
 * registers the variable's name, a section and a number, and the numbers count down within each
 * section. Define supplies the default value text at priority 0. The values are LESS expressions
 * held as plain strings: literals, references such as @white, arithmetic, or colour functions like
 * darken, lighten, spin and percentage. Because many defaults refer to other variables, changing a
 * base value such as linkColor or navbarBackgroundHighlight moves every value built on it.
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

// ReSharper disable once CheckNamespace
namespace Bootstrap.Variables {
    public class GrayDarker : IBootstrapVariable, IBootstrapDefaults, IDependency {
        /// <summary>
        /// Registers the name with a section and a number. Every Describe here has this form and
        /// differs only in the name string, the section and the number.
        /// </summary>
        public void Describe(VariableDescriptionContext context) {
            context.Describe("grayDarker", variable => variable
                .WithSection(VariableSections.Grays, 999)
            );
        }

        /// <summary>
        /// Returns 0, the priority every class here gives its default.
        /// </summary>
        public int Priority { get { return 0; } }
        /// <summary>
        /// Writes the fallback value text under the same name string that Describe used. Each class
        /// keeps the two strings identical, so a description and its default share one key.
        /// </summary>
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("grayDarker", @var => @var.WithValue("#222"));
        }
    }

    /// <summary>
    /// #333 is referenced by textColor, dropdownLinkColor and navbarLinkColorHover, so changing
    /// this one value recolours all three.
    /// </summary>
    public class GrayDark : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("grayDark", variable => variable
                .WithSection(VariableSections.Grays, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("grayDark", @var => @var.WithValue("#333"));
        }
    }

    public class Gray : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gray", variable => variable
                .WithSection(VariableSections.Grays, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gray", @var => @var.WithValue("#555"));
        }
    }

    /// <summary>
    /// #999 feeds placeholderText, navbarInverseText and navbarInverseLinkColor. Through
    /// navbarInverseLinkColor it also reaches navbarInverseBrandColor, two steps away.
    /// </summary>
    public class GrayLight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("grayLight", variable => variable
                .WithSection(VariableSections.Grays, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("grayLight", @var => @var.WithValue("#999"));
        }
    }

    public class GrayLighter : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("grayLighter", variable => variable
                .WithSection(VariableSections.Grays, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("grayLighter", @var => @var.WithValue("#eee"));
        }
    }

    /// <summary>
    /// Accent colours begin here at 999. #0064cd is a plain hex literal with no references, so it
    /// does not depend on any other variable.
    /// </summary>
    public class BlueDark : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("blueDark", variable => variable
                .WithSection(VariableSections.AccentColors, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("blueDark", @var => @var.WithValue("#0064cd"));
        }
    }

    /// <summary>
    /// A literal accent green. The success button and alert colours further down are their own
    /// literals, so changing this value leaves them as they are.
    /// </summary>
    public class Green : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("green", variable => variable
                .WithSection(VariableSections.AccentColors, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("green", @var => @var.WithValue("#46a546"));
        }
    }

    /// <summary>
    /// Ordered 997 among the accents. The danger button and error colours below are separate
    /// literals and do not follow this value.
    /// </summary>
    public class Red : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("red", variable => variable
                .WithSection(VariableSections.AccentColors, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("red", @var => @var.WithValue("#9d261d"));
        }
    }

    /// <summary>
    /// #f89406 is the one accent colour that other defaults here refer to.
    /// btnWarningBackgroundHighlight uses it directly, and btnWarningBackground lightens it.
    /// </summary>
    public class Orange : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("orange", variable => variable
                .WithSection(VariableSections.AccentColors, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("orange", @var => @var.WithValue("#f89406"));
        }
    }

    /// <summary>
    /// Accent number 994. This is a literal, so nothing else needs to be resolved to produce it.
    /// </summary>
    public class Pink : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("pink", variable => variable
                .WithSection(VariableSections.AccentColors, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("pink", @var => @var.WithValue("#c3325f"));
        }
    }

    /// <summary>
    /// The last accent, at 993. It is a literal hex colour like the other accents.
    /// </summary>
    public class Purple : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("purple", variable => variable
                .WithSection(VariableSections.AccentColors, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("purple", @var => @var.WithValue("#7a43b6"));
        }
    }

    public class BodyBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("bodyBackground", variable => variable
                .WithSection(VariableSections.Scaffolding, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("bodyBackground", @var => @var.WithValue("@white"));
        }
    }

    public class TextColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("textColor", variable => variable
                .WithSection(VariableSections.Scaffolding, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("textColor", @var => @var.WithValue("@grayDark"));
        }
    }

    /// <summary>
    /// #08c is shorthand for #0088cc. btnPrimaryBackground and dropdownLinkBackgroundActive refer
    /// to it and linkColorHover darkens it, so this value is the root of several chains.
    /// </summary>
    public class LinkColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("linkColor", variable => variable
                .WithSection(VariableSections.Links, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("linkColor", @var => @var.WithValue("#08c"));
        }
    }

    public class LinkColorHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("linkColorHover", variable => variable
                .WithSection(VariableSections.Links, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            // LESS darken subtracts percentage points of lightness. #0088cc has lightness 40%, so
            // the hover colour ends at 25%.
            context.Variable("linkColorHover", @var => @var.WithValue("darken(@linkColor, 15%)"));
        }
    }

    /// <summary>
    /// A comma-separated font stack that the browser tries from left to right, ending at the
    /// generic sans-serif family.
    /// </summary>
    public class SansFontFamily : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("sansFontFamily", variable => variable
                .WithSection(VariableSections.Typography, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            // The escaped quotes put literal quote marks around Helvetica Neue in the value, since
            // a family name with a space is quoted in CSS.
            context.Variable("sansFontFamily", @var => @var.WithValue("\"Helvetica Neue\", Helvetica, Arial, sans-serif"));
        }
    }

    /// <summary>
    /// Times New Roman is quoted for the same reason as Helvetica Neue, and the stack ends at the
    /// generic serif family.
    /// </summary>
    public class SerifFontFamily : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("serifFontFamily", variable => variable
                .WithSection(VariableSections.Typography, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("serifFontFamily", @var => @var.WithValue("Georgia, \"Times New Roman\", Times, serif"));
        }
    }

    /// <summary>
    /// Courier New is the quoted entry here, and the generic monospace family closes the list.
    /// </summary>
    public class MonoFontFamily : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("monoFontFamily", variable => variable
                .WithSection(VariableSections.Typography, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("monoFontFamily", @var => @var.WithValue("Monaco, Menlo, Consolas, \"Courier New\", monospace"));
        }
    }

    /// <summary>
    /// Numbered 993, after the three font stacks. The inherit keyword makes headings take their
    /// font family from the parent element.
    /// </summary>
    public class HeadingsFontFamily : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("headingsFontFamily", variable => variable
                .WithSection(VariableSections.Typography, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("headingsFontFamily", @var => @var.WithValue("inherit"));
        }
    }

    /// <summary>
    /// A CSS keyword weight. Any other valid font-weight value, such as 600, can replace it.
    /// </summary>
    public class HeadingsFontWeight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("headingsFontWeight", variable => variable
                .WithSection(VariableSections.Typography, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("headingsFontWeight", @var => @var.WithValue("bold"));
        }
    }

    /// <summary>
    /// inherit again, so heading text takes its colour from its container rather than from a fixed
    /// colour.
    /// </summary>
    public class HeadingsColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("headingsColor", variable => variable
                .WithSection(VariableSections.Typography, 991)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("headingsColor", @var => @var.WithValue("inherit"));
        }
    }

    public class FontSizeLarge : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fontSizeLarge", variable => variable
                .WithSection(VariableSections.ComponentSizing, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fontSizeLarge", @var => @var.WithValue("@baseFontSize * 1.25"));
        }
    }

    /// <summary>
    /// With a 14px base this gives 14 × 0.85 = 11.9px, so it keeps the unit of the base size.
    /// </summary>
    public class FontSizeSmall : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fontSizeSmall", variable => variable
                .WithSection(VariableSections.ComponentSizing, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fontSizeSmall", @var => @var.WithValue("@baseFontSize * 0.85"));
        }
    }

    /// <summary>
    /// With a 14px base this gives 14 × 0.75 = 10.5px, the smallest of the three scaled sizes.
    /// </summary>
    public class FontSizeMini : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fontSizeMini", variable => variable
                .WithSection(VariableSections.ComponentSizing, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fontSizeMini", @var => @var.WithValue("@baseFontSize * 0.75"));
        }
    }

    /// <summary>
    /// CSS padding shorthand with two lengths, 11px for top and bottom and 19px for left and right.
    /// </summary>
    public class PaddingLarge : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("paddingLarge", variable => variable
                .WithSection(VariableSections.ComponentSizing, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("paddingLarge", @var => @var.WithValue("11px 19px"));
        }
    }

    /// <summary>
    /// 2px vertical and 10px horizontal, in the same two-value shorthand order.
    /// </summary>
    public class PaddingSmall : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("paddingSmall", variable => variable
                .WithSection(VariableSections.ComponentSizing, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("paddingSmall", @var => @var.WithValue("2px 10px"));
        }
    }

    /// <summary>
    /// 0 6px gives no vertical padding at all and 6px on each side.
    /// </summary>
    public class PaddingMini : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("paddingMini", variable => variable
                .WithSection(VariableSections.ComponentSizing, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("paddingMini", @var => @var.WithValue("0 6px"));
        }
    }

    /// <summary>
    /// Ordered 993 within component sizing, after paddingMini at 995.
    /// </summary>
    public class BorderRadiusLarge : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("borderRadiusLarge", variable => variable
                .WithSection(VariableSections.ComponentSizing, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("borderRadiusLarge", @var => @var.WithValue("6px"));
        }
    }

    /// <summary>
    /// A fixed 3px radius. Unlike the font sizes above, it is not derived from a base variable.
    /// </summary>
    public class BorderRadiusSmall : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("borderRadiusSmall", variable => variable
                .WithSection(VariableSections.ComponentSizing, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("borderRadiusSmall", @var => @var.WithValue("3px"));
        }
    }

    /// <summary>
    /// The CSS keyword transparent, so tables show whatever is behind them by default.
    /// </summary>
    public class TableBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tableBackground", variable => variable
                .WithSection(VariableSections.Tables, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tableBackground", @var => @var.WithValue("transparent"));
        }
    }

    /// <summary>
    /// A literal light gray, #f9f9f9, ordered right after the transparent table background.
    /// </summary>
    public class TableBackgroundAccent : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tableBackgroundAccent", variable => variable
                .WithSection(VariableSections.Tables, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tableBackgroundAccent", @var => @var.WithValue("#f9f9f9"));
        }
    }

    /// <summary>
    /// #f5f5f5 is also the literal default of formActionsBackground and paginationActiveBackground,
    /// but each keeps its own copy rather than referring to another variable.
    /// </summary>
    public class TableBackgroundHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tableBackgroundHover", variable => variable
                .WithSection(VariableSections.Tables, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tableBackgroundHover", @var => @var.WithValue("#f5f5f5"));
        }
    }

    /// <summary>
    /// #ddd, the same literal used for paginationBorder.
    /// </summary>
    public class TableBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tableBorder", variable => variable
                .WithSection(VariableSections.Tables, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tableBorder", @var => @var.WithValue("#ddd"));
        }
    }

    public class BtnBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnBackground", variable => variable
                .WithSection(VariableSections.Buttons, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnBackground", @var => @var.WithValue("@white"));
        }
    }

    public class BtnBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnBackgroundHighlight", @var => @var.WithValue("darken(@white, 10%)"));
        }
    }

    /// <summary>
    /// #ccc, the same literal that inputBorder uses, held separately.
    /// </summary>
    public class BtnBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnBorder", variable => variable
                .WithSection(VariableSections.Buttons, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnBorder", @var => @var.WithValue("#ccc"));
        }
    }

    public class BtnPrimaryBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnPrimaryBackground", variable => variable
                .WithSection(VariableSections.Buttons, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnPrimaryBackground", @var => @var.WithValue("@linkColor"));
        }
    }

    public class BtnPrimaryBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnPrimaryBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnPrimaryBackgroundHighlight", @var => @var.WithValue("spin(@btnPrimaryBackground, 20%)"));
        }
    }

    /// <summary>
    /// The info button pair, this value and the next, are both literals, so neither one follows any
    /// other variable.
    /// </summary>
    public class BtnInfoBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnInfoBackground", variable => variable
                .WithSection(VariableSections.Buttons, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnInfoBackground", @var => @var.WithValue("#5bc0de"));
        }
    }

    /// <summary>
    /// #2f96b4 is the literal partner of btnInfoBackground.
    /// </summary>
    public class BtnInfoBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnInfoBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnInfoBackgroundHighlight", @var => @var.WithValue("#2f96b4"));
        }
    }

    /// <summary>
    /// A literal green for success buttons, separate from the green accent variable.
    /// </summary>
    public class BtnSuccessBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnSuccessBackground", variable => variable
                .WithSection(VariableSections.Buttons, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnSuccessBackground", @var => @var.WithValue("#62c462"));
        }
    }

    /// <summary>
    /// #51a351 is the literal partner of btnSuccessBackground.
    /// </summary>
    public class BtnSuccessBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnSuccessBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnSuccessBackgroundHighlight", @var => @var.WithValue("#51a351"));
        }
    }

    public class BtnWarningBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnWarningBackground", variable => variable
                .WithSection(VariableSections.Buttons, 991)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnWarningBackground", @var => @var.WithValue("lighten(@orange, 15%)"));
        }
    }

    public class BtnWarningBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnWarningBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 990)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnWarningBackgroundHighlight", @var => @var.WithValue("@orange"));
        }
    }

    /// <summary>
    /// A literal red for danger buttons, separate from the red accent.
    /// </summary>
    public class BtnDangerBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnDangerBackground", variable => variable
                .WithSection(VariableSections.Buttons, 989)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnDangerBackground", @var => @var.WithValue("#ee5f5b"));
        }
    }

    /// <summary>
    /// #bd362f is the literal partner of btnDangerBackground.
    /// </summary>
    public class BtnDangerBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnDangerBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 988)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnDangerBackgroundHighlight", @var => @var.WithValue("#bd362f"));
        }
    }

    /// <summary>
    /// #444, a literal dark gray that is not among the named grays.
    /// </summary>
    public class BtnInverseBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnInverseBackground", variable => variable
                .WithSection(VariableSections.Buttons, 987)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnInverseBackground", @var => @var.WithValue("#444"));
        }
    }

    public class BtnInverseBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("btnInverseBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Buttons, 986)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("btnInverseBackgroundHighlight", @var => @var.WithValue("@grayDarker"));
        }
    }

    public class InputBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("inputBackground", variable => variable
                .WithSection(VariableSections.Forms, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("inputBackground", @var => @var.WithValue("@white"));
        }
    }

    /// <summary>
    /// #ccc, the same literal as btnBorder.
    /// </summary>
    public class InputBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("inputBorder", variable => variable
                .WithSection(VariableSections.Forms, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("inputBorder", @var => @var.WithValue("#ccc"));
        }
    }

    public class InputBorderRadius : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("inputBorderRadius", variable => variable
                .WithSection(VariableSections.Forms, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("inputBorderRadius", @var => @var.WithValue("@baseBorderRadius"));
        }
    }

    public class InputDisabledBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("inputDisabledBackground", variable => variable
                .WithSection(VariableSections.Forms, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("inputDisabledBackground", @var => @var.WithValue("@grayLighter"));
        }
    }

    /// <summary>
    /// #f5f5f5 literal, repeated here rather than taken from tableBackgroundHover.
    /// </summary>
    public class FormActionsBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("formActionsBackground", variable => variable
                .WithSection(VariableSections.Forms, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("formActionsBackground", @var => @var.WithValue("#f5f5f5"));
        }
    }

    public class InputHeight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("inputHeight", variable => variable
                .WithSection(VariableSections.Forms, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("inputHeight", @var => @var.WithValue("@baseLineHeight + 10px"));
        }
    }

    public class DropdownBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownBackground", variable => variable
                .WithSection(VariableSections.Dropdowns, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownBackground", @var => @var.WithValue("@white"));
        }
    }

    /// <summary>
    /// rgba(0,0,0,.2) is black at 20% opacity, so the border shade depends on what lies behind it.
    /// </summary>
    public class DropdownBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownBorder", variable => variable
                .WithSection(VariableSections.Dropdowns, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownBorder", @var => @var.WithValue("rgba(0,0,0,.2)"));
        }
    }

    /// <summary>
    /// #e5e5e5 literal. The bottom divider colour below is a separate variable.
    /// </summary>
    public class DropdownDividerTop : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownDividerTop", variable => variable
                .WithSection(VariableSections.Dropdowns, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownDividerTop", @var => @var.WithValue("#e5e5e5"));
        }
    }

    public class DropdownDividerBottom : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownDividerBottom", variable => variable
                .WithSection(VariableSections.Dropdowns, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownDividerBottom", @var => @var.WithValue("@white"));
        }
    }

    public class DropdownLinkColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownLinkColor", variable => variable
                .WithSection(VariableSections.Dropdowns, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownLinkColor", @var => @var.WithValue("@grayDark"));
        }
    }

    public class DropdownLinkColorHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownLinkColorHover", variable => variable
                .WithSection(VariableSections.Dropdowns, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownLinkColorHover", @var => @var.WithValue("@white"));
        }
    }

    public class DropdownLinkColorActive : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownLinkColorActive", variable => variable
                .WithSection(VariableSections.Dropdowns, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownLinkColorActive", @var => @var.WithValue("@white"));
        }
    }

    public class DropdownLinkBackgroundActive : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownLinkBackgroundActive", variable => variable
                .WithSection(VariableSections.Dropdowns, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownLinkBackgroundActive", @var => @var.WithValue("@linkColor"));
        }
    }

    public class DropdownLinkBackgroundHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("dropdownLinkBackgroundHover", variable => variable
                .WithSection(VariableSections.Dropdowns, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("dropdownLinkBackgroundHover", @var => @var.WithValue("@dropdownLinkBackgroundActive"));
        }
    }

    /// <summary>
    /// The escaped quotes make the value a quoted string. As a relative path, CSS resolves it
    /// against the stylesheet's own location.
    /// </summary>
    public class IconSpritePath : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("iconSpritePath", variable => variable
                .WithSection(VariableSections.SpriteIconsPath, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("iconSpritePath", @var => @var.WithValue("\"../img/glyphicons-halflings.png\""));
        }
    }

    /// <summary>
    /// Quoted in the same way as iconSpritePath, pointing to the white sprite sheet.
    /// </summary>
    public class IconWhiteSpritePath : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("iconWhiteSpritePath", variable => variable
                .WithSection(VariableSections.SpriteIconsPath, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("iconWhiteSpritePath", @var => @var.WithValue("\"../img/glyphicons-halflings-white.png\""));
        }
    }

    public class PlaceholderText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("placeholderText", variable => variable
                .WithSection(VariableSections.InputPlaceholderTextColor, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("placeholderText", @var => @var.WithValue("@grayLight"));
        }
    }

    public class HrBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("hrBorder", variable => variable
                .WithSection(VariableSections.HrBorderColor, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("hrBorder", @var => @var.WithValue("@grayLighter"));
        }
    }

    /// <summary>
    /// A fixed 180px length, the only variable in its section.
    /// </summary>
    public class HorizontalComponentOffset : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("horizontalComponentOffset", variable => variable
                .WithSection(VariableSections.HorizontalFormsAndLists, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("horizontalComponentOffset", @var => @var.WithValue("180px"));
        }
    }

    /// <summary>
    /// The navbar section counts down consecutively from 1000 to 974. 979px is the base that the
    /// next variable adds to.
    /// </summary>
    public class NavbarCollapseWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarCollapseWidth", variable => variable
                .WithSection(VariableSections.Navbar, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarCollapseWidth", @var => @var.WithValue("979px"));
        }
    }

    public class NavbarCollapseDesktopWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarCollapseDesktopWidth", variable => variable
                .WithSection(VariableSections.Navbar, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarCollapseDesktopWidth", @var => @var.WithValue("@navbarCollapseWidth + 1"));
        }
    }

    /// <summary>
    /// A fixed 40px height. No other default here refers to it.
    /// </summary>
    public class NavbarHeight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarHeight", variable => variable
                .WithSection(VariableSections.Navbar, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarHeight", @var => @var.WithValue("40px"));
        }
    }

    /// <summary>
    /// The start of a darkening chain. navbarBackground, navbarBorder and
    /// navbarLinkBackgroundActive are all derived from this #ffffff value.
    /// </summary>
    public class NavbarBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Navbar, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarBackgroundHighlight", @var => @var.WithValue("#ffffff"));
        }
    }

    public class NavbarBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarBackground", variable => variable
                .WithSection(VariableSections.Navbar, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarBackground", @var => @var.WithValue("darken(@navbarBackgroundHighlight, 5%)"));
        }
    }

    /// <summary>
    /// Darkens navbarBackground again by 12 points, so with the defaults lightness goes from 95% to
    /// 83%.
    /// </summary>
    public class NavbarBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarBorder", variable => variable
                .WithSection(VariableSections.Navbar, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarBorder", @var => @var.WithValue("darken(@navbarBackground, 12%)"));
        }
    }

    /// <summary>
    /// #777 literal, the same value as navbarLinkColor but held separately.
    /// </summary>
    public class NavbarText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarText", variable => variable
                .WithSection(VariableSections.Navbar, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarText", @var => @var.WithValue("#777"));
        }
    }

    /// <summary>
    /// #777 literal. navbarBrandColor refers to this variable.
    /// </summary>
    public class NavbarLinkColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarLinkColor", variable => variable
                .WithSection(VariableSections.Navbar, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarLinkColor", @var => @var.WithValue("#777"));
        }
    }

    public class NavbarLinkColorHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarLinkColorHover", variable => variable
                .WithSection(VariableSections.Navbar, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarLinkColorHover", @var => @var.WithValue("@grayDark"));
        }
    }

    public class NavbarLinkColorActive : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarLinkColorActive", variable => variable
                .WithSection(VariableSections.Navbar, 991)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarLinkColorActive", @var => @var.WithValue("@gray"));
        }
    }

    /// <summary>
    /// The transparent keyword, so hovered links keep the navbar background behind them.
    /// </summary>
    public class NavbarLinkBackgroundHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarLinkBackgroundHover", variable => variable
                .WithSection(VariableSections.Navbar, 990)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarLinkBackgroundHover", @var => @var.WithValue("transparent"));
        }
    }

    /// <summary>
    /// Darkens navbarBackground by 5 points. With the defaults lightness drops from 95% to 90%,
    /// three steps from navbarBackgroundHighlight.
    /// </summary>
    public class NavbarLinkBackgroundActive : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarLinkBackgroundActive", variable => variable
                .WithSection(VariableSections.Navbar, 989)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarLinkBackgroundActive", @var => @var.WithValue("darken(@navbarBackground, 5%)"));
        }
    }

    public class NavbarBrandColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarBrandColor", variable => variable
                .WithSection(VariableSections.Navbar, 988)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarBrandColor", @var => @var.WithValue("@navbarLinkColor"));
        }
    }

    /// <summary>
    /// The inverse navbar begins with this #111111 base. navbarInverseLinkBackgroundActive, the
    /// search background and the search border are derived from it.
    /// </summary>
    public class NavbarInverseBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseBackground", variable => variable
                .WithSection(VariableSections.Navbar, 987)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseBackground", @var => @var.WithValue("#111111"));
        }
    }

    /// <summary>
    /// #222222 literal. Unlike the normal navbar, the inverse background is not darkened from its
    /// highlight value.
    /// </summary>
    public class NavbarInverseBackgroundHighlight : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseBackgroundHighlight", variable => variable
                .WithSection(VariableSections.Navbar, 986)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseBackgroundHighlight", @var => @var.WithValue("#222222"));
        }
    }

    /// <summary>
    /// #252525 literal, not derived from the inverse background.
    /// </summary>
    public class NavbarInverseBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseBorder", variable => variable
                .WithSection(VariableSections.Navbar, 985)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseBorder", @var => @var.WithValue("#252525"));
        }
    }

    public class NavbarInverseText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseText", variable => variable
                .WithSection(VariableSections.Navbar, 984)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseText", @var => @var.WithValue("@grayLight"));
        }
    }

    public class NavbarInverseLinkColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseLinkColor", variable => variable
                .WithSection(VariableSections.Navbar, 983)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseLinkColor", @var => @var.WithValue("@grayLight"));
        }
    }

    public class NavbarInverseLinkColorHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseLinkColorHover", variable => variable
                .WithSection(VariableSections.Navbar, 982)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseLinkColorHover", @var => @var.WithValue("@white"));
        }
    }

    public class NavbarInverseLinkColorActive : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseLinkColorActive", variable => variable
                .WithSection(VariableSections.Navbar, 981)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseLinkColorActive", @var => @var.WithValue("@navbarInverseLinkColorHover"));
        }
    }

    /// <summary>
    /// The transparent keyword, as for the normal navbar hover background.
    /// </summary>
    public class NavbarInverseLinkBackgroundHover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseLinkBackgroundHover", variable => variable
                .WithSection(VariableSections.Navbar, 980)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseLinkBackgroundHover", @var => @var.WithValue("transparent"));
        }
    }

    public class NavbarInverseLinkBackgroundActive : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseLinkBackgroundActive", variable => variable
                .WithSection(VariableSections.Navbar, 979)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseLinkBackgroundActive", @var => @var.WithValue("@navbarInverseBackground"));
        }
    }

    public class NavbarInverseSearchBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseSearchBackground", variable => variable
                .WithSection(VariableSections.Navbar, 978)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseSearchBackground", @var => @var.WithValue("lighten(@navbarInverseBackground, 25%)"));
        }
    }

    public class NavbarInverseSearchBackgroundFocus : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseSearchBackgroundFocus", variable => variable
                .WithSection(VariableSections.Navbar, 977)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseSearchBackgroundFocus", @var => @var.WithValue("@white"));
        }
    }

    public class NavbarInverseSearchBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseSearchBorder", variable => variable
                .WithSection(VariableSections.Navbar, 976)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseSearchBorder", @var => @var.WithValue("@navbarInverseBackground"));
        }
    }

    /// <summary>
    /// #ccc literal, not tied to placeholderText.
    /// </summary>
    public class NavbarInverseSearchPlaceholderColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseSearchPlaceholderColor", variable => variable
                .WithSection(VariableSections.Navbar, 975)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseSearchPlaceholderColor", @var => @var.WithValue("#ccc"));
        }
    }

    public class NavbarInverseBrandColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("navbarInverseBrandColor", variable => variable
                .WithSection(VariableSections.Navbar, 974)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("navbarInverseBrandColor", @var => @var.WithValue("@navbarInverseLinkColor"));
        }
    }

    public class PaginationBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("paginationBackground", variable => variable
                .WithSection(VariableSections.Pagination, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("paginationBackground", @var => @var.WithValue("#fff"));
        }
    }

    /// <summary>
    /// #ddd literal, the same as tableBorder.
    /// </summary>
    public class PaginationBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("paginationBorder", variable => variable
                .WithSection(VariableSections.Pagination, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("paginationBorder", @var => @var.WithValue("#ddd"));
        }
    }

    /// <summary>
    /// #f5f5f5 literal for the active page background.
    /// </summary>
    public class PaginationActiveBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("paginationActiveBackground", variable => variable
                .WithSection(VariableSections.Pagination, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("paginationActiveBackground", @var => @var.WithValue("#f5f5f5"));
        }
    }

    public class HeroUnitBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("heroUnitBackground", variable => variable
                .WithSection(VariableSections.HeroUnit, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("heroUnitBackground", @var => @var.WithValue("@grayLighter"));
        }
    }

    /// <summary>
    /// The inherit keyword, so the colour comes from the surrounding element.
    /// </summary>
    public class HeroUnitHeadingColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("heroUnitHeadingColor", variable => variable
                .WithSection(VariableSections.HeroUnit, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("heroUnitHeadingColor", @var => @var.WithValue("inherit"));
        }
    }

    /// <summary>
    /// The inherit keyword, the same as the heading colour.
    /// </summary>
    public class HeroUnitLeadColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("heroUnitLeadColor", variable => variable
                .WithSection(VariableSections.HeroUnit, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("heroUnitLeadColor", @var => @var.WithValue("inherit"));
        }
    }

    /// <summary>
    /// Form-state numbers start at 997 and run down to 989 in text, background, border triples for
    /// error, success and info.
    /// </summary>
    public class ErrorText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("errorText", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("errorText", @var => @var.WithValue("#b94a48"));
        }
    }

    /// <summary>
    /// #f2dede literal. errorBorder is computed from it.
    /// </summary>
    public class ErrorBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("errorBackground", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("errorBackground", @var => @var.WithValue("#f2dede"));
        }
    }

    public class ErrorBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("errorBorder", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("errorBorder", @var => @var.WithValue("darken(spin(@errorBackground, -10), 3%)"));
        }
    }

    /// <summary>
    /// #468847 literal, independent of the green accent and success button colours.
    /// </summary>
    public class SuccessText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("successText", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("successText", @var => @var.WithValue("#468847"));
        }
    }

    /// <summary>
    /// #dff0d8 literal. successBorder is computed from it.
    /// </summary>
    public class SuccessBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("successBackground", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("successBackground", @var => @var.WithValue("#dff0d8"));
        }
    }

    /// <summary>
    /// The same spin-then-darken pattern as errorBorder, but darkened by 5 points instead of 3.
    /// </summary>
    public class SuccessBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("successBorder", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("successBorder", @var => @var.WithValue("darken(spin(@successBackground, -10), 5%)"));
        }
    }

    /// <summary>
    /// #3a87ad literal for info text.
    /// </summary>
    public class InfoText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("infoText", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 991)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("infoText", @var => @var.WithValue("#3a87ad"));
        }
    }

    /// <summary>
    /// #d9edf7 literal. infoBorder is computed from it.
    /// </summary>
    public class InfoBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("infoBackground", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 990)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("infoBackground", @var => @var.WithValue("#d9edf7"));
        }
    }

    /// <summary>
    /// The same spin-then-darken pattern, darkened by 7 points, the most of the three borders.
    /// </summary>
    public class InfoBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("infoBorder", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 989)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("infoBorder", @var => @var.WithValue("darken(spin(@infoBackground, -10), 7%)"));
        }
    }

    /// <summary>
    /// Tooltip and popover values count down from 1000. #fff is a literal text colour.
    /// </summary>
    public class TooltipColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tooltipColor", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tooltipColor", @var => @var.WithValue("#fff"));
        }
    }

    /// <summary>
    /// #000 literal. tooltipArrowColor follows this variable.
    /// </summary>
    public class TooltipBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tooltipBackground", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tooltipBackground", @var => @var.WithValue("#000"));
        }
    }

    /// <summary>
    /// A fixed 5px width, half of popoverArrowWidth, and not derived from it.
    /// </summary>
    public class TooltipArrowWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tooltipArrowWidth", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tooltipArrowWidth", @var => @var.WithValue("5px"));
        }
    }

    public class TooltipArrowColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("tooltipArrowColor", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("tooltipArrowColor", @var => @var.WithValue("@tooltipBackground"));
        }
    }

    /// <summary>
    /// #fff literal. popoverTitleBackground darkens this variable.
    /// </summary>
    public class PopoverBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("popoverBackground", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("popoverBackground", @var => @var.WithValue("#fff"));
        }
    }

    /// <summary>
    /// 10px. popoverArrowOuterWidth adds one to it.
    /// </summary>
    public class PopoverArrowWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("popoverArrowWidth", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("popoverArrowWidth", @var => @var.WithValue("10px"));
        }
    }

    /// <summary>
    /// #fff literal, kept separate from popoverBackground although they share the default.
    /// </summary>
    public class PopoverArrowColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("popoverArrowColor", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("popoverArrowColor", @var => @var.WithValue("#fff"));
        }
    }

    public class PopoverTitleBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("popoverTitleBackground", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("popoverTitleBackground", @var => @var.WithValue("darken(@popoverBackground, 3%)"));
        }
    }

    public class PopoverArrowOuterWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("popoverArrowOuterWidth", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("popoverArrowOuterWidth", @var => @var.WithValue("@popoverArrowWidth + 1"));
        }
    }

    /// <summary>
    /// Black at 25% opacity, so the outer arrow shade depends on what lies behind it.
    /// </summary>
    public class PopoverArrowOuterColor : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("popoverArrowOuterColor", variable => variable
                .WithSection(VariableSections.TooltipsAndPopovers, 991)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("popoverArrowOuterColor", @var => @var.WithValue("rgba(0,0,0,.25)"));
        }
    }

    /// <summary>
    /// A unitless count of 12. The three row-width formulas use it both as a multiplier and, minus
    /// one, as the number of gutters.
    /// </summary>
    public class GridColumns : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridColumns", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridColumns", @var => @var.WithValue("12"));
        }
    }

    /// <summary>
    /// 60px per column. gridRowWidth and fluidGridColumnWidth are built from it.
    /// </summary>
    public class GridColumnWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridColumnWidth", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridColumnWidth", @var => @var.WithValue("60px"));
        }
    }

    /// <summary>
    /// 20px between columns. There is one gutter fewer than there are columns.
    /// </summary>
    public class GridGutterWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridGutterWidth", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridGutterWidth", @var => @var.WithValue("20px"));
        }
    }

    /// <summary>
    /// Twelve columns plus eleven gutters: 12 × 60px + 20px × 11 = 720 + 220 = 940px.
    /// </summary>
    public class GridRowWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridRowWidth", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridRowWidth", @var => @var.WithValue("(@gridColumns * @gridColumnWidth) + (@gridGutterWidth * (@gridColumns - 1))"));
        }
    }

    /// <summary>
    /// 70px per column in the 1200 set of grid values.
    /// </summary>
    public class GridColumnWidth1200 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridColumnWidth1200", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridColumnWidth1200", @var => @var.WithValue("70px"));
        }
    }

    /// <summary>
    /// 30px gutter in the 1200 set.
    /// </summary>
    public class GridGutterWidth1200 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridGutterWidth1200", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridGutterWidth1200", @var => @var.WithValue("30px"));
        }
    }

    /// <summary>
    /// The same formula with the 1200 values: 12 × 70px + 30px × 11 = 840 + 330 = 1170px.
    /// </summary>
    public class GridRowWidth1200 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridRowWidth1200", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridRowWidth1200", @var => @var.WithValue("(@gridColumns * @gridColumnWidth1200) + (@gridGutterWidth1200 * (@gridColumns - 1))"));
        }
    }

    /// <summary>
    /// 42px per column in the 768 set.
    /// </summary>
    public class GridColumnWidth768 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridColumnWidth768", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 993)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridColumnWidth768", @var => @var.WithValue("42px"));
        }
    }

    /// <summary>
    /// 20px gutter in the 768 set, the same as the default gutter.
    /// </summary>
    public class GridGutterWidth768 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridGutterWidth768", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 992)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridGutterWidth768", @var => @var.WithValue("20px"));
        }
    }

    /// <summary>
    /// The same formula with the 768 values: 12 × 42px + 20px × 11 = 504 + 220 = 724px.
    /// </summary>
    public class GridRowWidth768 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("gridRowWidth768", variable => variable
                .WithSection(VariableSections.Default940PxGrid, 991)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("gridRowWidth768", @var => @var.WithValue("(@gridColumns * @gridColumnWidth768) + (@gridGutterWidth768 * (@gridColumns - 1))"));
        }
    }

    /// <summary>
    /// percentage multiplies the ratio by 100: 60/940 gives about 6.383%. Together with the fluid
    /// gutter, 12 × 6.383% + 11 × 2.128% adds up to 100%.
    /// </summary>
    public class FluidGridColumnWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fluidGridColumnWidth", variable => variable
                .WithSection(VariableSections.FluidGrid, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fluidGridColumnWidth", @var => @var.WithValue("percentage(@gridColumnWidth/@gridRowWidth)"));
        }
    }

    /// <summary>
    /// 20/940 gives about 2.128%. Because both fluid values share the same row width, changing the
    /// column or gutter width keeps the total at 100%.
    /// </summary>
    public class FluidGridGutterWidth : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fluidGridGutterWidth", variable => variable
                .WithSection(VariableSections.FluidGrid, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fluidGridGutterWidth", @var => @var.WithValue("percentage(@gridGutterWidth/@gridRowWidth)"));
        }
    }

    /// <summary>
    /// 70/1170 gives about 5.983%. Twelve such columns plus eleven 1200 gutters fill the row.
    /// </summary>
    public class FluidGridColumnWidth1200 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fluidGridColumnWidth1200", variable => variable
                .WithSection(VariableSections.FluidGrid, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fluidGridColumnWidth1200", @var => @var.WithValue("percentage(@gridColumnWidth1200/@gridRowWidth1200)"));
        }
    }

    /// <summary>
    /// 30/1170 gives about 2.564%. 12 × 5.983% + 11 × 2.564% comes to 100%.
    /// </summary>
    public class FluidGridGutterWidth1200 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fluidGridGutterWidth1200", variable => variable
                .WithSection(VariableSections.FluidGrid, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fluidGridGutterWidth1200", @var => @var.WithValue("percentage(@gridGutterWidth1200/@gridRowWidth1200)"));
        }
    }

    /// <summary>
    /// 42/724 gives about 5.801%. It pairs with the 768 fluid gutter below.
    /// </summary>
    public class FluidGridColumnWidth768 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fluidGridColumnWidth768", variable => variable
                .WithSection(VariableSections.FluidGrid, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fluidGridColumnWidth768", @var => @var.WithValue("percentage(@gridColumnWidth768/@gridRowWidth768)"));
        }
    }

    /// <summary>
    /// 20/724 gives about 2.762%. 12 × 5.801% + 11 × 2.762% comes to 100%, so the 768 fluid row is
    /// exactly filled.
    /// </summary>
    public class FluidGridGutterWidth768 : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("fluidGridGutterWidth768", variable => variable
                .WithSection(VariableSections.FluidGrid, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("fluidGridGutterWidth768", @var => @var.WithValue("percentage(@gridGutterWidth768/@gridRowWidth768)"));
        }
    }
}
