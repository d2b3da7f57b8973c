/*
 * Holds one family member row: name, url, decimal x and y values, and the Id of its parent member.
 */
namespace ZenneVia.FamilyTree.Models {
    public class FamilyMemberRecord {
        public virtual int Id {get; set;}
        public virtual string name {get; set;}
        public virtual string url {get; set;}
        public virtual decimal x {get; set;}
        public virtual decimal y {get; set;}
        public virtual int parentId { get; set; }
    }
}
