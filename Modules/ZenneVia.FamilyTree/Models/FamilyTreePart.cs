/*
 * Exposes the part's fields as properties that read and write straight through to the underlying
 * FamilyTreeRecord. Changes made through the part therefore land on the stored record. FamilyName
 * and Url are marked Required for model validation.
 */
using Orchard.ContentManagement;
using System.ComponentModel.DataAnnotations;

namespace ZenneVia.FamilyTree.Models {
    public class FamilyTreePart : ContentPart<FamilyTreeRecord> {
        [Required]
        public string FamilyName {
            get { return Record.FamilyName; }
            set { Record.FamilyName = value; }
        }

        [Required]
        public string Url {
            get { return Record.Url; }
            set { Record.Url = value; }
        }

        public int FamilyMemberId {
            get { return Record.FamilyMemberId; }
            set { Record.FamilyMemberId = value; }
        }
    }
}
