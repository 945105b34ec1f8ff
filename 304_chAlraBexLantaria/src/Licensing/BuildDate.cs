/*
 * Reads the link timestamp from the assembly's own PE file header and returns it converted from
 * UTC to the given time zone, or to the local zone when none is given.
 */
using System;
using System.Reflection;
using System.IO;

namespace ch.AlraBex.Lantaria.Licensing
{
    internal static class BuildDate
    {
        public static DateTime GetLinkerTime(this Assembly assembly, TimeZoneInfo target = null)
        {
            var filePath = assembly.Location;
            const int cPeHeaderOffset = 60;
            const int cLinkerTimestampOffset = 8;
            var buffer = new byte[2048];

            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                stream.Read(buffer, 0, 2048);

            // By the PE format, the int at byte 60 points to the PE header, and the timestamp sits
            // 8 bytes past it as seconds since 1970 UTC.
            var offset = BitConverter.ToInt32(buffer, cPeHeaderOffset);
            var secondsSince1970 = BitConverter.ToInt32(buffer, offset + cLinkerTimestampOffset);
            var epoch = new DateTime(1970, 01, 01, 0, 0, 0, DateTimeKind.Utc);

            var linkTimeUtc = epoch.AddSeconds(secondsSince1970);

            var tz = target ?? TimeZoneInfo.Local;
            var localTime = TimeZoneInfo.ConvertTimeFromUtc(linkTimeUtc, tz);

            return localTime;
        }
    }
}
