/*
 * Declares the baseFontSize variable in the Typography section with 997 and gives it a default of
 * 14px. The Priority of this defaults provider is 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class BaseFontSize : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("baseFontSize", variable => variable.WithSection(VariableSections.Typography, 997));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("baseFontSize", var => var
                                                .WithValue("14px"));
        }
    }
}
