/*
 * Supplies a shared test that recognises log-on shapes; its own shape events do nothing.
 */
using Orchard.DisplayManagement.Implementation;

namespace Mod.CookieDetector {
    public class Shapes : IShapeFactoryEvents {
        public void Created(ShapeCreatedContext context) {
        }

        public void Creating(ShapeCreatingContext context) {
        }

        /// <summary>
        /// Matches the three shape type names exactly and case-sensitively; any other name, null
        /// included, returns false.
        /// </summary>
        public static bool IsLogOn(ShapeCreatedContext context) {
            return context.ShapeType == "LogOn"
                || context.ShapeType == "ModLogOn"
                || context.ShapeType == "LoginShape";
        }
    }
}
