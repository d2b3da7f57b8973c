/*
 * Stored record of whether a named feature is enabled, identified by an integer Id.
 */
namespace Bootstrap.Models {
    public class BootstrapFeatureRecord {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual bool Enabled { get; set; }
    }
}
