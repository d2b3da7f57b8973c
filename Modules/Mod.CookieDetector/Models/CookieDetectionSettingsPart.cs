/*
 * Exposes the stored settings as part properties. Each one reads and writes straight through to
 * the record, so changes persist with the record.
 */
using Orchard.ContentManagement;

namespace Mod.CookieDetector.Models
{
    public class CookieDetectionSettingsPart : ContentPart<CookieDetectionSettingsPartRecord>
    {
        public bool AlertCookieBlockers
        {
            get { return Record.AlertCookieBlockers; }
            set { Record.AlertCookieBlockers = value; }
        }

        public string TopMessage
        {
            get { return Record.TopMessage; }
            set { Record.TopMessage = value; }
        }

        public string BottomMessage
        {
            get { return Record.BottomMessage; }
            set { Record.BottomMessage = value; }
        }

        public string Image
        {
            get { return Record.Image; }
            set { Record.Image = value; }
        }
    }
}
