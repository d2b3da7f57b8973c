/*
 * Declares the black variable in the Grays section with 1000 and gives it a default of #000. The
 * Priority of this defaults provider is 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class Black : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("black", variable => variable.WithSection(VariableSections.Grays, 1000));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("black", var => var
                                                .WithValue("#000"));
        }
    }
}
