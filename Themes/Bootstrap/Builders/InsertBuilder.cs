/*
 * Registers the "Insert" builder, which passes the strings from the feature's action into the
 * template unchanged.
 */
using System;

namespace Bootstrap.Builders {
    public class InsertBuilder : IBootstrapFeatureBuilder
    {
        public void Describe(BuilderDescriptionContext context)
        {
            context.Describe("Insert", builder => builder.WithBuilder((settings, feature) => feature.Action(settings)));
        }
    }
}
