/*
 * Declares the baseFontFamily variable in the Typography section with 996. Its default is the LESS
 * reference @sansFontFamily, so changing the sans family also changes the base family.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class BaseFontFamily : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("baseFontFamily", variable => variable.WithSection(VariableSections.Typography, 996));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("baseFontFamily", var => var
                                                .WithValue("@sansFontFamily"));
        }
    }
}
