using System;
using System.Collections.Generic;
using System.Linq;
using Bootstrap.Services;

namespace Bootstrap.Models {
    /// <summary>
    /// One LESS feature as described by its provider; the fluent methods change this descriptor and return it.
    /// </summary>
    public class FeatureDescriptor {
        public FeatureDescriptor() {
            RequiredFeatures = Enumerable.Empty<string>();
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>The builder that turns the action's strings into LESS: "Import" or "Insert".</summary>
        public string FeatureType { get; set; }
        public IBootstrapFeatureCategory Category { get; set; }
        public int DisplayPriority { get; set; }
        public Func<IBootstrapSettingsService, IEnumerable<string>> Action { get; set; }
        public IEnumerable<string> RequiredFeatures { get; set; }

        public FeatureDescriptor IsType(string featureType) {
            FeatureType = featureType;
            return this;
        }

        public FeatureDescriptor WithDisplayName(string displayName) {
            DisplayName = displayName;
            return this;
        }

        public FeatureDescriptor WithCategory(IBootstrapFeatureCategory category, int displayPriority) {
            Category = category;
            DisplayPriority = displayPriority;
            return this;
        }

        public FeatureDescriptor WithAction(Func<IBootstrapSettingsService, IEnumerable<string>> action) {
            Action = action;
            return this;
        }
    }
}
