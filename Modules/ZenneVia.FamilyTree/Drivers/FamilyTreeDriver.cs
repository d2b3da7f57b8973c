/*
 * Builds the shapes for FamilyTreePart. Display passes the part's family name, url and member id
 * to Parts_FamilyTree. The editor GET wraps the part in the Parts/FamilyTree template under the
 * driver's prefix. The POST binds the submitted values into the part, then rebuilds that same
 * editor shape.
 */
using Orchard.ContentManagement;
using Orchard.ContentManagement.Drivers;
using Orchard.Localization;
using ZenneVia.FamilyTree.Models;

namespace ZenneVia.FamilyTree.Drivers {
    public class FamilyTreeDriver : ContentPartDriver<FamilyTreePart> {
        public FamilyTreeDriver() {
            // T stays the null localizer unless something assigns another.
            T = NullLocalizer.Instance;
        }

        public Localizer T { get; set; }

        protected override DriverResult Display(FamilyTreePart part, string displayType, dynamic shapeHelper) {
            return ContentShape("Parts_FamilyTree",
                () => shapeHelper.Parts_FamilyTree(
                    FamilyName: part.FamilyName,
                    Url: part.Url,
                    FamilyMemberId: part.FamilyMemberId
                    ));
        }

        //GET
        protected override DriverResult Editor(FamilyTreePart part, dynamic shapeHelper) {
            return ContentShape("Parts_FamilyTree_Edit",
                () => shapeHelper.EditorTemplate(
                    TemplateName: "Parts/FamilyTree",
                    Model: part,
                    Prefix: Prefix));
        }

        //POST
        protected override DriverResult Editor(FamilyTreePart part, IUpdateModel updater, dynamic shapeHelper) {
            // Binding uses the driver's prefix with null include and exclude lists.
            updater.TryUpdateModel(part, Prefix, null, null);
            // Reusing the GET editor redisplays the form with the values just bound.
            return Editor(part, shapeHelper);
        }
    }
}
