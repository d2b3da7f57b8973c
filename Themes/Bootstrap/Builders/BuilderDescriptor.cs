/*
 * Builder functions here turn the settings service and one feature into a sequence of stylesheet
 * text. Each provider registers a name and a configuring function on the context. The build
 * service then applies each configuring function to a fresh BuilderDescriptor and keeps the
 * configured result.
 */
using System;
using System.Collections.Generic;
using Bootstrap.Models;
using Bootstrap.Services;

namespace Bootstrap.Builders {
    public class BuilderDescriptor {
        public Func<IBootstrapSettingsService, FeatureDescriptor, IEnumerable<string>> Builder { get; set; }
        public BuilderDescriptor WithBuilder( Func<IBootstrapSettingsService, FeatureDescriptor, IEnumerable<string>> builder) {
            Builder = builder;
            return this;
        }
    }

    public class BuilderDescriptionContext
    {
        public IDictionary<string, Func<BuilderDescriptor, BuilderDescriptor>> Builders { get; private set; }
        public BuilderDescriptionContext()
        {
            Builders = new Dictionary<string, Func<BuilderDescriptor, BuilderDescriptor>>();
        }

        public BuilderDescriptionContext Describe(string name, Func<BuilderDescriptor, BuilderDescriptor> builder)
        {
            // Dictionary.Add throws on a duplicate name, so two providers describing the same name
            // stop the whole description pass.
            Builders.Add(name, builder);

            return this;
        }
    }
}
