/*
 * Holds nine shared category objects, each a name plus a priority, that the feature classes pass
 * to WithCategory; priorities descend by one from CSS Reset at 1000 to Utility classes at 992.
 */
using Bootstrap.Models;

namespace Bootstrap.Features {
    public class FeatureCategories {
        /// <summary>
        /// Highest priority; no two categories here share a priority value.
        /// </summary>
        public static readonly IBootstrapFeatureCategory CSSReset = new BootstrapFeatureCategory { Name = "CSS Reset", Priority = 1000 };
        public static readonly IBootstrapFeatureCategory CoreVariablesAndMixins = new BootstrapFeatureCategory { Name = "Core variables and mixins", Priority = 999 };
        public static readonly IBootstrapFeatureCategory GridSystemAndPageStructure = new BootstrapFeatureCategory { Name = "Grid system and page structure", Priority = 998 };
        public static readonly IBootstrapFeatureCategory BaseCSS = new BootstrapFeatureCategory { Name = "Base CSS", Priority = 997 };
        public static readonly IBootstrapFeatureCategory ComponentsCommon = new BootstrapFeatureCategory { Name = "Components: common", Priority = 996 };
        public static readonly IBootstrapFeatureCategory ComponentsNav = new BootstrapFeatureCategory { Name = "Components: Nav", Priority = 995 };
        public static readonly IBootstrapFeatureCategory ComponentsPopovers = new BootstrapFeatureCategory { Name = "Components: Popovers", Priority = 994 };
        /// <summary>
        /// Used by Carousel, HeroUnit, LabelsBadges and Media, which pass their own numbers (995,
        /// 994, 998, 999) alongside it.
        /// </summary>
        public static readonly IBootstrapFeatureCategory ComponentsMisc = new BootstrapFeatureCategory { Name = "Components: Misc", Priority = 993 };
        public static readonly IBootstrapFeatureCategory UtilityClasses = new BootstrapFeatureCategory { Name = "Utility classes", Priority = 992 };
    }
}
