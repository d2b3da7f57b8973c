/*
 * Tests the family tree module: required-field validation and stored values of the FamilyTreePart
 * editor, the part on the widget type, the JSON tag actions of HomeController on a
 * FamilyMemberRecord repository, refusal of add and delete for an anonymous user, and the tables
 * and type definitions the migrations create.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Web.Mvc;
using System.Web.Routing;
using Orchard.ContentManagement.MetaData;
using Orchard.Data;
using Orchard.Data.Migration.Schema;
using Xunit;
using ZenneVia.FamilyTree.Controllers;
using ZenneVia.FamilyTree.Models;

namespace Site.Tests {
    public class FamilyTreeTests {
        [Fact]
        public void The_part_editor_reports_required_fields_and_stores_the_values() {
            using (var host = new TestHost()) {
                var item = host.Create("Zennevia FamilyTree Page");
                var empty = new FormUpdater("FamilyTreePart.FamilyName", "", "FamilyTreePart.Url", "");
                host.Content.UpdateEditor(item, empty);
                // Both fields posted empty give model errors under their prefixed keys; the keys
                // are sorted so the assert does not depend on order.
                Assert.Equal(new[] { "FamilyTreePart.FamilyName", "FamilyTreePart.Url" }, empty.ModelState.Where(m => m.Value.Errors.Any()).Select(m => m.Key).OrderBy(k => k));

                // FamilyMemberId posted as "7" binds to the number 7 shown on the display shape.
                var editor = TestHost.Single(host.Content.UpdateEditor(item, new FormUpdater("FamilyTreePart.FamilyName", "Smith", "FamilyTreePart.Url", "/s.png", "FamilyTreePart.FamilyMemberId", "7")));
                Assert.Equal("Parts/FamilyTree", editor.TemplateName);
                // The item is reloaded by id, and the repository is checked below, so the values
                // are shown as persisted and not only set in memory.
                var display = TestHost.Single(host.Content.BuildDisplay(host.Content.Get(item.Id)));
                Assert.Equal("Parts_FamilyTree", display.Metadata.Type);
                Assert.Equal("Smith", display.FamilyName);
                Assert.Equal("/s.png", display.Url);
                Assert.Equal(7, display.FamilyMemberId);
                Assert.Equal("Smith", host.Resolve<IRepository<FamilyTreeRecord>>().Get(item.Id).FamilyName);
            }
        }

        [Fact]
        public void The_widget_carries_the_part_too() {
            using (var host = new TestHost()) {
                // The widget type's display yields exactly one shape, Parts_FamilyTree.
                Assert.Equal(new[] { "Parts_FamilyTree" }, TestHost.Types(host.Content.BuildDisplay(host.Create("ZenneviaFamilyTreeWidget"))));
            }
        }

        [Fact]
        public void Tags_are_added_listed_by_parent_and_deleted_as_json() {
            using (var host = new TestHost()) {
                // The actions are called as plain methods here, so MVC filters are not applied;
                // the anonymous test below goes through ControllerActionInvoker instead.
                var controller = new HomeController(host.Resolve<IRepository<FamilyMemberRecord>>());
                // AddTag returns a JsonResult whose Data is the stored record carrying its new Id.
                var root = (FamilyMemberRecord)((JsonResult)controller.AddTag(new FamilyMemberRecord { name = "root" })).Data;
                controller.AddTag(new FamilyMemberRecord { name = "child", parentId = root.Id, x = 1.5m });
                // parentId 99 is not root's id, so "other" must not be listed among root's
                // children.
                controller.AddTag(new FamilyMemberRecord { name = "other", parentId = 99 });

                // StartingTags lists records whose parentId equals the given id; here only
                // "child".
                var children = (IEnumerable<FamilyMemberRecord>)((JsonResult)controller.StartingTags(root.Id)).Data;
                Assert.Equal("child", children.Single().name);
                Assert.Equal("success", ((JsonResult)controller.DeleteTag(children.Single().Id)).Data);
                Assert.Empty((IEnumerable<FamilyMemberRecord>)((JsonResult)controller.StartingTags(root.Id)).Data);
                // Deleting an id with no record still returns "success".
                Assert.Equal("success", ((JsonResult)controller.DeleteTag(12345)).Data);
            }
        }

        [Fact]
        public void An_anonymous_visitor_can_neither_add_nor_delete_tags() {
            using (var host = new TestHost()) {
                var repository = host.Resolve<IRepository<FamilyMemberRecord>>();
                repository.Create(new FamilyMemberRecord { name = "root" });
                // ValidateRequest is off so the invoker runs the actions on the stub form without
                // request validation.
                var controller = new HomeController(repository) { ValidateRequest = false };
                var form = new NameValueCollection { { "name", "intruder" }, { "Id", "1" } };
                // Model binding reads "name" and "Id" from this form.
                controller.ValueProvider = new NameValueCollectionValueProvider(form, CultureInfo.InvariantCulture);
                foreach (var action in new[] { "AddTag", "DeleteTag" }) {
                    // A GenericIdentity with an empty name is not authenticated.
                    var request = new StubHttpContext(form) { User = new GenericPrincipal(new GenericIdentity(""), new string[0]) };
                    // InvokeAction returns true because the action was found; the response status
                    // then shows the request was refused with 401.
                    Assert.True(new ControllerActionInvoker().InvokeAction(new ControllerContext(request, new RouteData(), controller), action));
                    Assert.Equal(401, request.Response.StatusCode);
                }
                // Only root remains and keeps its name: "intruder" was not added and Id 1 was not
                // deleted.
                Assert.Equal("root", repository.Table.Single().name);
            }
        }

        [Fact]
        public void Migrations_create_both_tables_the_page_type_and_the_widget_type() {
            using (var host = new TestHost()) {
                var tables = host.Resolve<SchemaStore>().Tables;
                // The FamilyName column is created with length 100.
                Assert.Equal(100, tables["FamilyTreeRecord"].Columns.Single(c => c.Name == "FamilyName").Length);
                var id = tables["FamilyMemberRecord"].Columns.First();
                // The first FamilyMemberRecord column is an identity primary key.
                Assert.True(id.IsPrimaryKey && id.IsIdentity);
                var definitions = host.Resolve<IContentDefinitionManager>();
                // Type and part settings are stored as strings, hence "True" rather than a bool.
                Assert.Equal("True", definitions.GetTypeDefinition("Zennevia FamilyTree Page").Settings["ContentTypeSettings.Creatable"]);
                Assert.Equal("Widget", definitions.GetTypeDefinition("ZenneviaFamilyTreeWidget").Settings["Stereotype"]);
                Assert.Equal("True", definitions.GetPartDefinition("FamilyTreePart").Settings["ContentPartSettings.Attachable"]);
            }
        }
    }
}
