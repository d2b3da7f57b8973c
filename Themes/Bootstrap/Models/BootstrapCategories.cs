/*
 * Plain property holders for the Bootstrap category and section interfaces, each pairing a name
 * with a priority; the setting category also carries an Advanced flag, and a variable section
 * points to the variable category that holds it.
 */
namespace Bootstrap.Models {
    public class BootstrapFeatureCategory : IBootstrapFeatureCategory {
        public string Name { get; set; }
        public int Priority { get; set; }
    }

    public class BootstrapSettingCategory : IBootstrapSettingCategory {
        public string Name { get; set; }
        public int Priority { get; set; }
        public bool Advanced { get; set; }
    }

    public class BootstrapVariableCategory : IBootstrapVariableCategory {
        public string Name { get; set; }
        public int Priority { get; set; }
    }

    public class BootstrapVariableSection : IBootstrapVariableSection {
        public string Name { get; set; }
        public int Priority { get; set; }
        public IBootstrapVariableCategory Category { get; set; }
    }
}
