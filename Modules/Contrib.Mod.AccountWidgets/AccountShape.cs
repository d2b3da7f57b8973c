/*
 * Listens to shape creation events and, when a new shape's type is LogOn or Register, adds the
 * matching account wrapper so the shape renders inside it.
 */
using Orchard;
using Orchard.DisplayManagement.Implementation;
using Orchard.UI.Resources;

namespace Contrib.Mod.AccountWidgets {
    public class AccountShape : IShapeFactoryEvents, IDependency {
        public void Creating(ShapeCreatingContext context) {
        }

        public void Created(ShapeCreatedContext context) {
            // The two checks compare against different exact type names, so a shape gets at most
            // one of these wrappers.
            if (Shapes.IsLogOn(context))
                context.Shape.Metadata.Wrappers.Add("Wrappers_Account_LogOn");

            if (Shapes.IsRegister(context))
                context.Shape.Metadata.Wrappers.Add("Wrappers_Account_Register");
        }
    }
}
