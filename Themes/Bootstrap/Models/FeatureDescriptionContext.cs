/*
 * Collects named functions that transform a FeatureDescriptor in a dictionary; Describe registers
 * one and returns the same context, so registrations can be chained.
 */
using System;
using System.Collections.Generic;

namespace Bootstrap.Models {
    public class FeatureDescriptionContext {
        public FeatureDescriptionContext() {
            Features = new Dictionary<string, Func<FeatureDescriptor, FeatureDescriptor>>();
        }

        public Dictionary<string, Func<FeatureDescriptor, FeatureDescriptor>> Features { get; private set; }

        public FeatureDescriptionContext Describe(string name, Func<FeatureDescriptor, FeatureDescriptor> descriptor) {
            // Dictionary.Add throws on a duplicate or null name, so each feature name can be
            // registered only once per context.
            Features.Add(name, descriptor);
            return this;
        }
    }
}
