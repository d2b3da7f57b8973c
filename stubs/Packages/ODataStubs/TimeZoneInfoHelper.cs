// Stand-in for Web API OData's TimeZoneInfoHelper: the time zone that DateTime values are written in.
using System;

namespace System.Web.OData {
    public static class TimeZoneInfoHelper {
        private static TimeZoneInfo _timeZone;

        /// <summary>The local zone unless set.</summary>
        public static TimeZoneInfo TimeZone {
            get { return _timeZone ?? TimeZoneInfo.Local; }
            set { _timeZone = value; }
        }
    }
}
