/*
 * Declares the baseBorderRadius variable in the ComponentSizing section with 994 and gives it a
 * default of 4px. The Priority of this defaults provider is 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class BaseBorderRadius : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("baseBorderRadius", variable => variable.WithSection(VariableSections.ComponentSizing, 994));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("baseBorderRadius", var => var
                                                .WithValue("4px"));
        }
    }
}
