/*
 * Collects named setting configurators, each a function from SettingDescriptor to
 * SettingDescriptor. Describe returns the context so calls can chain, and Add throws if the same
 * name is described twice.
 */
using System;
using System.Collections.Generic;

namespace Bootstrap.Models {
    public class SettingDescriptionContext {
        public Dictionary < string, Func < SettingDescriptor, SettingDescriptor>> Settings { get; private set;}

        public SettingDescriptionContext() {
            Settings = new Dictionary < string, Func < SettingDescriptor, SettingDescriptor >>();
        }

        public SettingDescriptionContext Describe( string name, Func<SettingDescriptor, SettingDescriptor> descriptor) {
            Settings.Add(name, descriptor);

            return this;
        }
    }
}
