/*
 * Maps the settings onto the CookieDetectionSettingsPartRecord table; the members are virtual so
 * the ORM can proxy them.
 */
using System.ComponentModel.DataAnnotations;
using Orchard.ContentManagement.Records;

namespace Mod.CookieDetector.Models
{
    public class CookieDetectionSettingsPartRecord : ContentPartRecord
    {
        public virtual bool AlertCookieBlockers { get; set; }
        public virtual string TopMessage { get; set; }
        public virtual string BottomMessage { get; set; }
        public virtual string Image { get; set; }
    }
}
