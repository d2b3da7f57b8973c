using Bootstrap.Models;

// ReSharper disable once CheckNamespace
namespace Bootstrap.Variables {
    ///<summary>
    /// The categories that group the variable sections, listed in descending priority.
    ///</summary>
    public class VariableCategories {
        public static IBootstrapVariableCategory GlobalValues = new BootstrapVariableCategory { Name = "Global Values", Priority = 1000 };
        public static IBootstrapVariableCategory ComponentVariables = new BootstrapVariableCategory { Name = "Component Variables", Priority = 999 };
        public static IBootstrapVariableCategory Grid = new BootstrapVariableCategory { Name = "Grid", Priority = 998 };
    }
}
