/*
 * Gathers named default overrides for features, variables and settings, each kept as a function
 * that takes a descriptor and returns one with the default applied. Feature, Variable and Setting
 * each work the same way on their own dictionary and return the context, so callers such as
 * ThemeSettings.Define can chain registrations.
 */
using System;
using System.Collections.Generic;

namespace Bootstrap.Services {
    public class BootstrapDefaultSettingsContext {
        public Dictionary<string, Func<FeatureDefaultDescriptor, FeatureDefaultDescriptor>> FeatureState { get; private set; }
        public Dictionary<string, Func<VariableDefaultDescriptor, VariableDefaultDescriptor>> VariableValues { get; private set; }
        public Dictionary<string, Func<SettingDefaultDescriptor, SettingDefaultDescriptor>> SettingValues { get; private set; }

        /// <summary>
        /// The dictionaries are created here, so they are never null; the private setters stop
        /// callers from swapping them, but their entries can still change.
        /// </summary>
        public BootstrapDefaultSettingsContext() {
            FeatureState = new Dictionary<string, Func<FeatureDefaultDescriptor, FeatureDefaultDescriptor>>();
            VariableValues = new Dictionary<string, Func<VariableDefaultDescriptor, VariableDefaultDescriptor>>();
            SettingValues = new Dictionary<string, Func<SettingDefaultDescriptor, SettingDefaultDescriptor>>();
        }

        /// <summary>
        /// Registering a name twice keeps only the last function: Feature("x", a) then Feature("x",
        /// b) leaves b. A null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public BootstrapDefaultSettingsContext Feature(string name, Func<FeatureDefaultDescriptor, FeatureDefaultDescriptor> state) {
            if (FeatureState.ContainsKey(name))
                FeatureState[name] = state;
            else
                FeatureState.Add(name, state);

            return this;
        }

        public BootstrapDefaultSettingsContext Variable(string name, Func<VariableDefaultDescriptor, VariableDefaultDescriptor> value) {
            if (VariableValues.ContainsKey(name))
                VariableValues[name] = value;
            else
                VariableValues.Add(name, value);
            return this;
        }

        public BootstrapDefaultSettingsContext Setting(string name, Func<SettingDefaultDescriptor, SettingDefaultDescriptor> value) {
            if (SettingValues.ContainsKey(name))
                SettingValues[name] = value;
            else
                SettingValues.Add(name, value);
            return this;
        }
    }
}
