/*
 * Serves JSON endpoints over the family member repository. AddTag stores a record bound from the
 * posted values, DeleteTag removes one by id, and StartingTags lists the members whose parentId
 * matches the given id. Each action works directly on the injected repository.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Orchard.ContentManagement;
using Orchard.Localization;
using ZenneVia.FamilyTree.Models;
using Orchard;
using Orchard.Data;

namespace ZenneVia.FamilyTree.Controllers {
    public class HomeController : Controller {

        private readonly IRepository<FamilyMemberRecord> _familyMemberRepository;

        public HomeController(IRepository<Models.FamilyMemberRecord> familyMemberRepository) {
            _familyMemberRepository = familyMemberRepository;
        }

        [HttpPost, Authorize]
        public ActionResult AddTag(FamilyMemberRecord record) {
            _familyMemberRepository.Create(record);
            return Json(record);
        }

        [HttpPost, Authorize]
        public ActionResult DeleteTag(int Id) {
            var tag = _familyMemberRepository.Get(Id);
            // An unknown id skips the delete and still returns "success".
            if(tag != null) _familyMemberRepository.Delete(tag);
            return Json("success");
        }

        [HttpPost]
        public ActionResult StartingTags(int Id) {
            // An id with no matching members yields an empty list.
            IEnumerable<FamilyMemberRecord> nodes = _familyMemberRepository.Fetch(x => x.parentId == Id);
            return Json(nodes);
        }

    }
}
