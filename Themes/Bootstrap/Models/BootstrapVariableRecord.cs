namespace Bootstrap.Models {
    /// <summary>
    /// A stored override of a variable's default; members are virtual so the persistence layer can proxy it.
    /// </summary>
    public class BootstrapVariableRecord {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Value { get; set; }
    }
}
