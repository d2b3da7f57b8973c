/*
 * Holds the shape-type tests that AccountShape uses to choose wrappers. Each test is an exact,
 * case-sensitive comparison of ShapeType.
 */
using Orchard;
using Orchard.DisplayManagement.Implementation;

namespace Contrib.Mod.AccountWidgets {
    public class Shapes : IShapeFactoryEvents, IDependency {
        public void Created(ShapeCreatedContext context) { }
        public void Creating(ShapeCreatingContext context) { }

        /// <summary>
        /// Only the exact name LogOn matches, so ModalLogOn and PopboxLogOn return false.
        /// </summary>
        public static bool IsLogOn(ShapeCreatedContext context) {
            return context.ShapeType == "LogOn";
        }

        public static bool IsRegister(ShapeCreatedContext context) {
            return context.ShapeType == "Register";
        }
    }
}
