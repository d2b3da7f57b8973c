/*
 * Wraps every log-on shape, as recognised by Shapes.IsLogOn, in the Wrappers_Cookie_LogOn wrapper
 * when it is created.
 */
using Orchard.DisplayManagement.Implementation;

namespace Mod.CookieDetector {
    public class CookieShape : IShapeFactoryEvents {
        public void Creating(ShapeCreatingContext context) { }

        public void Created(ShapeCreatedContext context) {
            if (Shapes.IsLogOn(context)) {
                context.Shape.Metadata.Wrappers.Add("Wrappers_Cookie_LogOn");
            }
        }
    }
}
