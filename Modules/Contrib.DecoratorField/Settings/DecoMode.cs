/*
 * Declares a three-member enumeration with no behavior of its own.
 */
using Orchard;
using Orchard.ContentManagement;
using Orchard.ContentManagement.MetaData;
using Orchard.ContentManagement.MetaData.Models;
using Orchard.Localization;

namespace Contrib.DecoratorField.Settings {
    public enum DecoMode {
        /// <summary>
        /// Listed first, full is zero, the default of an unset DecoMode.
        /// </summary>
        full,
        begin,
        end
    }
}
