// Stand-in for Mono.Android's Java.Util.Date and TimeZone: an instant in milliseconds since 1970 (UTC),
// and the device's time zone, which is the machine's.
using System;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/Date", DoNotGenerateAcw = true)]
    public class Date : Java.Lang.Object
    {
        public Date(long date)
        {
            Time = date;
        }

        public virtual long Time { get; set; }
    }

    [Register("java/util/TimeZone", DoNotGenerateAcw = true)]
    public class TimeZone : Java.Lang.Object
    {
        readonly TimeZoneInfo _zone;

        TimeZone(TimeZoneInfo zone)
        {
            _zone = zone;
        }

        public static TimeZone Default => new TimeZone(TimeZoneInfo.Local);

        /// <summary>
        /// The zone's offset from UTC, daylight saving included, at that instant, in milliseconds.
        /// </summary>
        public virtual int GetOffset(long date)
        {
            return (int)_zone.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(date)).TotalMilliseconds;
        }
    }
}
