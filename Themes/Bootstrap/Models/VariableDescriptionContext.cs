/*
 * Gathers named variable descriptions into one dictionary, each a function that configures a
 * VariableDescriptor. Describe returns the same context so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Orchard.Localization;

namespace Bootstrap.Models
{
    public class VariableDescriptionContext
    {
        public Dictionary<string, Func<VariableDescriptor, VariableDescriptor>> Variables { get; private set; }

        public VariableDescriptionContext()
        {
            Variables = new Dictionary<string, Func<VariableDescriptor, VariableDescriptor>>();
        }

        public VariableDescriptionContext Describe(string name, Func<VariableDescriptor, VariableDescriptor> descriptor)
        {
            // A name that is already described makes Dictionary.Add throw ArgumentException.
            Variables.Add(name, descriptor);
            return this;
        }
    }
}
