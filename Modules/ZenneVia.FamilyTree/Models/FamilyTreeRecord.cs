/*
 * Storage record for FamilyTreePart, holding the FamilyName, Url and FamilyMemberId columns.
 */
using Orchard.ContentManagement.Records;

namespace ZenneVia.FamilyTree.Models {
    public class FamilyTreeRecord :ContentPartRecord {

        public virtual string FamilyName {get; set;}
        public virtual string Url {get; set;}
        public virtual int FamilyMemberId {get; set;}

    }
}
