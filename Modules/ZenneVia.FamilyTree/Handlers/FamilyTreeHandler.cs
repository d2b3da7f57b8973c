/*
 * Adds a storage filter so FamilyTreePart data is loaded from and saved to FamilyTreeRecord
 * through the injected repository.
 */
using JetBrains.Annotations;
using Orchard.ContentManagement;
using Orchard.ContentManagement.Handlers;
using Orchard.Data;
using ZenneVia.FamilyTree.Models;

namespace ZenneVia.FamilyTree.Handlers {
    [UsedImplicitly]
    public class FamilyTreeHandler : ContentHandler {
        public FamilyTreeHandler(IRepository<FamilyTreeRecord> repository) {
            Filters.Add(StorageFilter.For(repository));
        }
    }
}
