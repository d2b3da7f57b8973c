/*
 * Declares one class per Bootstrap LESS variable, and each class reports where its variable is
 * grouped and what value it defaults to. Describe places the variable in a section from
 * VariableSections together with a number. Define then gives the default value as LESS text under
 * the same string key. A value can be a plain literal or a LESS expression that refers to another
 * variable by name, as warningBorder does with @warningBackground. Every Priority in this file
 * returns 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;
using Orchard;

// ReSharper disable once CheckNamespace
namespace Bootstrap.Variables {
    /// <summary>
    /// The default #fcf8e3 also feeds warningBorder, which is computed from it rather than stored,
    /// so changing this value changes the border too.
    /// </summary>
    public class WarningBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("warningBackground", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("warningBackground", @var => @var.WithValue("#fcf8e3"));
        }
    }

    public class WarningBorder : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("warningBorder", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 998)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            // LESS evaluates this expression when it compiles. spin turns the hue of
            // @warningBackground by -10 degrees, then darken lowers the lightness by 3 percentage
            // points, so the border follows the background. The reference works only while
            // warningBackground keeps that exact name.
            context.Variable("warningBorder", @var => @var.WithValue("darken(spin(@warningBackground, -10), 3%)"));
        }
    }

    public class WarningText : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            // Within FormStatesAndAlerts the three warning variables pass 1000, 999 and 998: text
            // first, then background, then border.
            context.Describe("warningText", variable => variable
                .WithSection(VariableSections.FormStatesAndAlerts, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("warningText", @var => @var.WithValue("#c09853"));
        }
    }

    public class WellBackground : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            // Grouped under the Wells section, which VariableSections places in the component
            // variables category.
            context.Describe("wellBackground", variable => variable
                .WithSection(VariableSections.Wells, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("wellBackground", @var => @var.WithValue("#f5f5f5"));
        }
    }

    public class White : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("white", variable => variable
                .WithSection(VariableSections.Grays, 994)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            // Colors are stored as CSS hex strings; a three-digit value such as #fff is shorthand
            // for #ffffff.
            context.Variable("white", @var => @var.WithValue("#fff"));
        }
    }

    public class Yellow : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            // Placed in AccentColors rather than Grays, where white sits at 994.
            context.Describe("yellow", variable => variable
                .WithSection(VariableSections.AccentColors, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("yellow", @var => @var.WithValue("#ffc40d"));
        }
    }

    /// <summary>
    /// The z-index defaults are passed as strings, not numbers. In ascending order they are
    /// dropdown 1000, popover 1010, fixed navbar 1030, modal backdrop 1040 and modal 1050.
    /// </summary>
    public class ZindexDropdown : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("zindexDropdown", variable => variable
                .WithSection(VariableSections.ZIndexMasterList, 1000)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("zindexDropdown", @var => @var.WithValue("1000"));
        }
    }

    public class ZindexFixedNavbar : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("zindexFixedNavbar", variable => variable
                .WithSection(VariableSections.ZIndexMasterList, 997)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("zindexFixedNavbar", @var => @var.WithValue("1030"));
        }
    }

    public class ZindexModal : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            // Section numbers fall as the z-index values rise: dropdown 1000, popover 999, fixed
            // navbar 997, backdrop 996 and modal 995.
            context.Describe("zindexModal", variable => variable
                .WithSection(VariableSections.ZIndexMasterList, 995)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            // The modal default of 1050 stays above the backdrop's 1040, so under CSS stacking a
            // modal draws on top of its backdrop; keep that order if either value changes.
            context.Variable("zindexModal", @var => @var.WithValue("1050"));
        }
    }

    public class ZindexModalBackdrop : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("zindexModalBackdrop", variable => variable
                .WithSection(VariableSections.ZIndexMasterList, 996)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("zindexModalBackdrop", @var => @var.WithValue("1040"));
        }
    }

    public class ZindexPopover : IBootstrapVariable, IBootstrapDefaults, IDependency {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("zindexPopover", variable => variable
                .WithSection(VariableSections.ZIndexMasterList, 999)
            );
        }

        public int Priority { get { return 0; } }
        public void Define(BootstrapDefaultSettingsContext context) {
            // The popover value of 1010 puts popovers above dropdowns at 1000 but below the fixed
            // navbar at 1030.
            context.Variable("zindexPopover", @var => @var.WithValue("1010"));
        }
    } 
}
