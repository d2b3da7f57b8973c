/*
 * Holds a mutable pairing of an application identifier string and any object.
 */
using System;

namespace Orchard {
    public class ApplicationObject {
        public string ApplicationId { get; set; }
        public object ObjectInstance { get; set; }
    }
}
