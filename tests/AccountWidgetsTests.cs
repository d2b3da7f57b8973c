/*
 * Tests the account widgets module in a TestHost. It covers which shape each widget type displays,
 * the shapes the ShapesController returns, which wrappers the shape factory adds to which shape
 * names, and the widget content types the features define. Each test makes its own TestHost inside
 * a using block, so no content, shapes or definitions carry over from one test to the next.
 */
using System.Linq;
using Contrib.Mod.AccountWidgets.Controllers;
using Orchard;
using Orchard.ContentManagement.MetaData;
using Orchard.DisplayManagement;
using Orchard.Mvc;
using Xunit;

namespace Site.Tests {
    public class AccountWidgetsTests {
        /// <summary>
        /// Runs once per row. An item of the widget type must display exactly one shape type, the
        /// paired one: for example, ModalLoginWidget gives only ModalLogOn and not LogOn.
        /// </summary>
        [Theory]
        [InlineData("LoginWidget", "LogOn")]
        [InlineData("ModalLoginWidget", "ModalLogOn")]
        [InlineData("PopboxLoginWidget", "PopboxLogOn")]
        [InlineData("RegistrationWidget", "Register")]
        [InlineData("ModalRegistrationWidget", "ModalRegister")]
        public void Each_widget_displays_its_shape(string widgetType, string shapeType) {
            using (var host = new TestHost()) {
                var display = host.Content.BuildDisplay(host.Create(widgetType));
                Assert.Equal(new[] { shapeType }, TestHost.Types(display));
            }
        }

        [Fact]
        public void The_controller_returns_the_log_on_and_register_shapes_alone() {
            using (var host = new TestHost()) {
                var controller = new ShapesController(host.Resolve<IOrchardServices>());
                // The casts fail the test if either action returns something other than a
                // ShapeResult. The Same check requires the result to keep the controller that
                // built it.
                var logOn = (ShapeResult)controller.LoginShape();
                var register = (ShapeResult)controller.RegisterShape();

                Assert.Same(controller, logOn.Controller);
                Assert.Equal("LogOn", logOn.Shape.Metadata.Type);
                Assert.Equal("Register", register.Shape.Metadata.Type);
            }
        }

        [Fact]
        public void Account_wrappers_go_only_on_log_on_and_register_and_the_cookie_wrapper_on_the_login_shapes() {
            using (var host = new TestHost()) {
                var shapes = host.Resolve<IShapeFactory>();
                // OrderBy makes the check independent of the order in which the two wrappers are
                // added. LogOn is the only shape here that gets both wrappers.
                Assert.Equal(new[] { "Wrappers_Account_LogOn", "Wrappers_Cookie_LogOn" }, shapes.Create("LogOn").Metadata.Wrappers.OrderBy(w => w));
                Assert.Equal(new[] { "Wrappers_Account_Register" }, shapes.Create("Register").Metadata.Wrappers);
                // ModLogOn and LoginShape get the cookie wrapper but not the account wrapper.
                Assert.Equal(new[] { "Wrappers_Cookie_LogOn" }, shapes.Create("ModLogOn").Metadata.Wrappers);
                Assert.Equal(new[] { "Wrappers_Cookie_LogOn" }, shapes.Create("LoginShape").Metadata.Wrappers);
                Assert.Empty(shapes.Create("ModalLogOn").Metadata.Wrappers);
                // LogOn gets wrappers but logon gets none, so shape names are matched
                // case-sensitively.
                Assert.Empty(shapes.Create("logon").Metadata.Wrappers);
            }
        }

        [Fact]
        public void Both_features_define_their_widget_types() {
            using (var host = new TestHost()) {
                var definitions = host.Resolve<IContentDefinitionManager>();
                foreach (var type in new[] { "LoginWidget", "ModalLoginWidget", "PopboxLoginWidget", "RegistrationWidget", "ModalRegistrationWidget" }) {
                    var definition = definitions.GetTypeDefinition(type);
                    Assert.Equal("Widget", definition.Settings["Stereotype"]);
                    // Parts are compared in order, with the widget's own part first. For example,
                    // LoginWidget must have LoginWidgetPart, WidgetPart and CommonPart, and the
                    // Widget stereotype.
                    Assert.Equal(new[] { type + "Part", "WidgetPart", "CommonPart" }, definition.Parts.Select(p => p.PartDefinition.Name));
                }
            }
        }
    }
}
