/*
 * Declares the zindexTooltip variable in the ZIndexMasterList section with 998. Its default is the
 * string "1030", stored as text like every other variable value.
 */
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Variables
{
    public class ZindexTooltip : IBootstrapVariable, IBootstrapDefaults
    {
        public void Describe(VariableDescriptionContext context) {
            context.Describe("zindexTooltip", variable => variable.WithSection(VariableSections.ZIndexMasterList, 998));
        }

        public int Priority { get { return 0; } }

        public void Define(BootstrapDefaultSettingsContext context) {
            context.Variable("zindexTooltip", var => var
                                                .WithValue("1030"));
        }
    }
}
