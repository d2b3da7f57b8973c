/*
 * Declares the blue variable in the AccentColors section with 1000 and gives it a default of
 * #049cdb. The Priority of this defaults provider is 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables {
    public class Blue : IBootstrapVariable, IBootstrapDefaults {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("blue", variable => variable.WithSection(VariableSections.AccentColors, 1000));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("blue", var => var
                                                .WithValue("#049cdb"));
        }
    }
}
