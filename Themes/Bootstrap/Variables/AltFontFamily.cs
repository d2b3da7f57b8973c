/*
 * Declares the altFontFamily variable in the Typography section with 994. Its default is the LESS
 * reference @serifFontFamily, so it resolves to whatever the serif family holds when compiled.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class AltFontFamily : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("altFontFamily", variable => variable.WithSection(VariableSections.Typography, 994));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("altFontFamily", var => var
                                                .WithValue("@serifFontFamily"));
        }
    }
}
