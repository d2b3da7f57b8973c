/*
 * Registers the "Import" builder, which wraps each string from the feature's action as a LESS
 * import: main.less becomes @import "main.less"; plus a newline.
 */
using System;
using System.Linq;

namespace Bootstrap.Builders {
    public class ImportBuilder : IBootstrapFeatureBuilder {
        public void Describe(BuilderDescriptionContext context) {
            context.Describe("Import", builder => builder.WithBuilder((settings, feature) =>
                                                                       feature.Action(settings).Select(import => String.Format("@import \"{0}\";\n", import))));
        }
    }
}
