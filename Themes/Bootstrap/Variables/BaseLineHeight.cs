/*
 * Declares the baseLineHeight variable in the Typography section with 995 and gives it a default
 * of 20px. The Priority of this defaults provider is 0.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class BaseLineHeight : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("baseLineHeight", variable => variable.WithSection(VariableSections.Typography, 995));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("baseLineHeight", var => var
                                                .WithValue("20px"));
        }
    }
}
