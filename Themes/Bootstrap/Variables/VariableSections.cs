/*
 * Holds the shared section objects that variable classes pass to WithSection, and each one pairs a
 * display name with a priority number and a category from VariableCategories. The sections fall
 * into three runs: global values, component variables and grid. Within each run the priority
 * starts at 1000 and drops by one per section in declaration order. A priority is therefore unique
 * only within its category, and the same numbers recur across runs.
 */
using Bootstrap.Models;

// ReSharper disable once CheckNamespace
namespace Bootstrap.Variables {
    ///<summary>
    /// Defines the Variable Sections used to group Bootstrap variables
    ///</summary>
    public class VariableSections {
        /// <summary>
        /// Each static field is initialized once, and the same instance is handed to every variable
        /// that names it; White, for example, passes Grays with 994.
        /// </summary>
        public static IBootstrapVariableSection Grays = new BootstrapVariableSection { Name = "Grays", Priority = 1000, Category = VariableCategories.GlobalValues };
        /// <summary>
        /// AccentColors follows Grays at 999, and yellow is grouped here.
        /// </summary>
        public static IBootstrapVariableSection AccentColors = new BootstrapVariableSection { Name = "Accent Colors", Priority = 999, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection Scaffolding = new BootstrapVariableSection { Name = "Scaffolding", Priority = 998, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection Links = new BootstrapVariableSection { Name = "Links", Priority = 997, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection Typography = new BootstrapVariableSection { Name = "Typography", Priority = 996, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection ComponentSizing = new BootstrapVariableSection { Name = "Component Sizing", Priority = 995, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection Tables = new BootstrapVariableSection { Name = "Tables", Priority = 994, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection Buttons = new BootstrapVariableSection { Name = "Buttons", Priority = 993, Category = VariableCategories.GlobalValues };
        public static IBootstrapVariableSection Forms = new BootstrapVariableSection { Name = "Forms", Priority = 992, Category = VariableCategories.GlobalValues };
        /// <summary>
        /// Dropdowns closes the global values run at 991, so a new section added after it would
        /// take 990 to keep the one-step descent.
        /// </summary>
        public static IBootstrapVariableSection Dropdowns = new BootstrapVariableSection { Name = "Dropdowns", Priority = 991, Category = VariableCategories.GlobalValues };

        /// <summary>
        /// The component variables run restarts at 1000. ZIndexMasterList therefore shares its
        /// number with Grays and Default940PxGrid and differs from them only by category. All the
        /// zindex variables are grouped here.
        /// </summary>
        public static IBootstrapVariableSection ZIndexMasterList = new BootstrapVariableSection { Name = "Z-Index Master List", Priority = 1000, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection SpriteIconsPath = new BootstrapVariableSection { Name = "Sprite Icons Path", Priority = 999, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection InputPlaceholderTextColor = new BootstrapVariableSection { Name = "Input Placeholder Text Color", Priority = 998, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection HrBorderColor = new BootstrapVariableSection { Name = "Hr Border Color", Priority = 997, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection HorizontalFormsAndLists = new BootstrapVariableSection { Name = "Horizontal Forms &amp; Lists", Priority = 996, Category = VariableCategories.ComponentVariables };
        /// <summary>
        /// Holds wellBackground at 1000.
        /// </summary>
        public static IBootstrapVariableSection Wells = new BootstrapVariableSection { Name = "Wells", Priority = 995, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection Navbar = new BootstrapVariableSection { Name = "Navbar", Priority = 994, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection Pagination = new BootstrapVariableSection { Name = "Pagination", Priority = 993, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection HeroUnit = new BootstrapVariableSection { Name = "Hero Unit", Priority = 992, Category = VariableCategories.ComponentVariables };
        /// <summary>
        /// Holds the three warning variables. At 991 it sits just above TooltipsAndPopovers, the
        /// last component section at 990.
        /// </summary>
        public static IBootstrapVariableSection FormStatesAndAlerts = new BootstrapVariableSection { Name = "Form States And Alerts", Priority = 991, Category = VariableCategories.ComponentVariables };
        public static IBootstrapVariableSection TooltipsAndPopovers = new BootstrapVariableSection { Name = "Tooltips And Popovers", Priority = 990, Category = VariableCategories.ComponentVariables };

        /// <summary>
        /// The grid run has only two sections, numbered 1000 and 999.
        /// </summary>
        public static IBootstrapVariableSection Default940PxGrid = new BootstrapVariableSection { Name = "Default 940Px Grid", Priority = 1000, Category = VariableCategories.Grid };
        public static IBootstrapVariableSection FluidGrid = new BootstrapVariableSection { Name = "Fluid Grid", Priority = 999, Category = VariableCategories.Grid };
    }
}
