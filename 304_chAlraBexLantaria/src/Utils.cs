/*
 * Static helpers, most of them about time. ComputeTimeRange turns a UTC reference time, a
 * TimeRangeOption and a Duration into a start and an end, finding calendar boundaries in local
 * time and returning UTC. ComputeTimeRangeOnFullTimeIntervalsOnly calls it, keeps the length of
 * its result and re-anchors one end on a whole local unit. GetAlignedActivationTime rounds the
 * clock from LantariaEnvironment.Instance up to a grid of timeout steps. The other helpers build
 * ids from GUID hashes, read assembly data, construct objects by reflection, copy embedded
 * resources and report process bitness, logging failures through the shared _logger and returning
 * null or false instead of throwing.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Permissions;


namespace ch.AlraBex.Lantaria
{
    public static class Utils
    {
        private static readonly Random _rnd = new Random();

        /// <summary>
        /// Shared by every method here that logs: GetEntryFileName, TryInstanciateObject and the
        /// LastXDuration branches of ComputeTimeRange.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("Utils");

        /// <summary>
        /// Returns the 32-bit hash code of a freshly generated GUID, so any int value can come out,
        /// including negative numbers and zero.
        /// </summary>
        public static int GetUniqueId()
        {
            var guid = Guid.NewGuid();
            return guid.GetHashCode();
        }

        public static long GetUniqueLongId()
        {
            // The second id is cast to long before the shift, so its bits land in positions 31 and
            // up instead of being shifted out of an int. The first id is sign-extended to long for
            // the XOR, so a negative first id flips the whole upper half as well.
            return GetUniqueId() ^ ((long)GetUniqueId() << 31);
        }

        /// <summary>
        /// Uses Constants.MinTimeResolution as the smallest lead the result must keep ahead of the
        /// current time.
        /// </summary>
        public static DateTime GetAlignedActivationTime(TimeSpan timeout)
        {
            return GetAlignedActivationTime(timeout, Constants.MinTimeResolution);
        }

        /// <summary>
        /// Returns start + (⌊(now − start + minDelta) / timeout⌋ + 1) × timeout, which is the first
        /// grid point strictly after now + minDelta. Example with a 15-minute timeout at 10:07 on 1
        /// January: minDelta 0 gives 607 min → 40 + 1 → 615 min, so 10:15; minDelta 8 min gives 615
        /// min → 41 + 1, so 10:30. The division is integer tick division, so a zero timeout throws
        /// DivideByZeroException. The result is marked Utc whatever kind Now has.
        /// </summary>
        public static DateTime GetAlignedActivationTime(TimeSpan timeout, TimeSpan minDelta)
        {
            // Aligns to multiples of timeout counted from 1 January 00:00 of the current year. The
            // year start and the offset are both read from LantariaEnvironment.Instance.Now, which is
            // read twice.
            var start = new DateTime(LantariaEnvironment.Instance.Now.Year, 1, 1, 0, 0, 0);
            var delta = LantariaEnvironment.Instance.Now - start + minDelta;
            return new DateTime(start.Ticks + (delta.Ticks / timeout.Ticks + 1) * timeout.Ticks,
                                DateTimeKind.Utc);
        }


        /// <summary>
        /// Unspecified values are first relabelled Local and then converted, so they are read as
        /// local wall-clock time. Utc values are returned unchanged.
        /// </summary>
        public static DateTime ConvertLocalTimeToUtcTime(DateTime value)
        {
            return value.Kind switch
            {
                DateTimeKind.Unspecified => ConvertLocalTimeToUtcTime(DateTime.SpecifyKind(value, DateTimeKind.Local)),
                DateTimeKind.Local => value.ToUniversalTime(),
                _ => value
            };
        }

        /// <summary>
        /// The "This…" options run from the start of the current local unit to referenceTime. The
        /// "Until…" options run from referenceTime to the start of the next local unit.
        /// LastXDuration and NextXDuration shift referenceTime back or forward by lastXValue, and
        /// the "Last1…" and Last4Weeks options subtract a fixed span. Only the two XDuration
        /// options read lastXValue.
        /// </summary>
        public static void ComputeTimeRange(DateTime referenceTime, TimeRangeOption timeRangeOption,
            Duration lastXValue, out DateTime startTime, out DateTime endTime)
        {
            // Local and Unspecified inputs are rejected because every branch treats referenceTime
            // as UTC, either adding spans to it directly or calling ToLocalTime on it to get the
            // wall-clock value.
            if (referenceTime.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException(
                    "DateTimeKind of referenceTime argument is not valid",
                    nameof(referenceTime));
            }

            switch (timeRangeOption)
            {
                // The boundary is found on the local clock, so Today starts at local midnight
                // rather than UTC midnight. It is then converted back, so both outputs stay UTC.
                case TimeRangeOption.ThisMinute:
                    endTime = referenceTime;
                    startTime = referenceTime.ToLocalTime().StartOfMinute().ToUniversalTime();
                    break;
                case TimeRangeOption.ThisHour:
                    endTime = referenceTime;
                    startTime = referenceTime.ToLocalTime().StartOfHour().ToUniversalTime();
                    break;
                case TimeRangeOption.Today:
                    endTime = referenceTime;
                    startTime = referenceTime.ToLocalTime().StartOfDay().ToUniversalTime();
                    break;
                case TimeRangeOption.ThisWeek:
                    endTime = referenceTime;
                    startTime = referenceTime.ToLocalTime().StartOfWeek().ToUniversalTime();
                    break;
                case TimeRangeOption.ThisMonth:
                    endTime = referenceTime;
                    startTime = referenceTime.ToLocalTime().StartOfMonth().ToUniversalTime();
                    break;
                // These mirror the "This…" cases: referenceTime becomes the start, and the next
                // local boundary, converted back to UTC, becomes the end.
                case TimeRangeOption.UntilNextMinute:
                    startTime = referenceTime;
                    endTime = referenceTime.ToLocalTime().NextMinute().ToUniversalTime();
                    break;
                case TimeRangeOption.UntilNextHour:
                    startTime = referenceTime;
                    endTime = referenceTime.ToLocalTime().NextHour().ToUniversalTime();
                    break;
                case TimeRangeOption.UntilTomorrow:
                    startTime = referenceTime;
                    endTime = referenceTime.ToLocalTime().NextDay().ToUniversalTime();
                    break;
                case TimeRangeOption.UntilNextWeek:
                    startTime = referenceTime;
                    endTime = referenceTime.ToLocalTime().NextWeek().ToUniversalTime();
                    break;
                case TimeRangeOption.UntilNextMonth:
                    startTime = referenceTime;
                    endTime = referenceTime.ToLocalTime().NextMonth().ToUniversalTime();
                    break;
                case TimeRangeOption.LastXDuration:
                    switch (lastXValue.Unit)
                    {
                        // Whole years go through AddYears, and the fractional part is turned into
                        // days at 365.25 days per year, so 1.5 years subtracts one year and then
                        // 182.625 days. This case has no catch, so a shift past the DateTime range
                        // throws to the caller.
                        case DurationUnit.Year:
                        {
                            var intValue = (int)lastXValue.Value;
                            var dRoundMonth = (lastXValue.Value - intValue) * 365.25;
                            startTime = referenceTime.AddYears(-intValue).AddDays(-dRoundMonth);
                        }
                            break;
                        // Whole months go through AddMonths, then the fractional part is scaled by
                        // the number of days in the month landed on. Example: 2.5 months before 15
                        // April of a non-leap year lands on 15 February, which has 28 days, so 14
                        // more days are subtracted to reach 1 February. Only a fraction above
                        // 0.0001 is applied.
                        case DurationUnit.Month:
                            try
                            {
                                var intValue = (int)lastXValue.Value;
                                var dRoundMonth = lastXValue.Value - intValue;

                                startTime = referenceTime.AddMonths(-intValue);
                                if (dRoundMonth > 0.0001)
                                {
                                    var dayCount = DateTime.DaysInMonth(startTime.Year, startTime.Month);
                                    startTime = startTime.AddDays(-dRoundMonth * dayCount);
                                }
                            }
                            catch (ArgumentOutOfRangeException exception)
                            {
                                // A shift beyond the DateTime range is logged, and the start is
                                // clamped to the limit on the side the shift was heading: the
                                // minimum for a positive value, the maximum otherwise. The Week,
                                // Day, Hour and Minute cases use the same fallback.
                                _logger.Error(exception);
                                startTime = lastXValue.Value > 0 ? DateTime.MinValue.ToUniversalTime() : DateTime.MaxValue.ToUniversalTime();
                            }

                            break;
                        case DurationUnit.Week:
                            try
                            {
                                // Fractional values are allowed, so 1.5 weeks subtracts 10.5 days.
                                startTime = referenceTime.AddDays(-7 * lastXValue.Value);
                            }
                            catch (ArgumentOutOfRangeException exception)
                            {
                                _logger.Error(exception);
                                startTime = lastXValue.Value > 0 ? DateTime.MinValue.ToUniversalTime() : DateTime.MaxValue.ToUniversalTime();
                            }

                            break;
                        case DurationUnit.Day:
                            try
                            {
                                startTime = referenceTime.AddDays(-1 * lastXValue.Value);
                            }
                            catch (ArgumentOutOfRangeException exception)
                            {
                                _logger.Error(exception);
                                startTime = lastXValue.Value > 0 ? DateTime.MinValue.ToUniversalTime() : DateTime.MaxValue.ToUniversalTime();
                            }

                            break;
                        case DurationUnit.Hour:
                            try
                            {
                                startTime = referenceTime.AddHours(-1 * lastXValue.Value);
                            }
                            catch (ArgumentOutOfRangeException exception)
                            {
                                _logger.Error(exception);
                                startTime = lastXValue.Value > 0 ? DateTime.MinValue.ToUniversalTime() : DateTime.MaxValue.ToUniversalTime();
                            }

                            break;
                        case DurationUnit.Minute:
                            try
                            {
                                startTime = referenceTime.AddMinutes(-1 * lastXValue.Value);
                            }
                            catch (ArgumentOutOfRangeException exception)
                            {
                                _logger.Error(exception);
                                startTime = lastXValue.Value > 0 ? DateTime.MinValue.ToUniversalTime() : DateTime.MaxValue.ToUniversalTime();
                            }

                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // Set after the inner switch, so every LastXDuration unit ends at
                    // referenceTime.
                    endTime = referenceTime;
                    break;
                // Moves forward from referenceTime instead of back. This switch has no Year case,
                // so a Year unit throws ArgumentOutOfRangeException, and none of its cases catches
                // an out-of-range result.
                case TimeRangeOption.NextXDuration:
                    switch (lastXValue.Unit)
                    {
                        case DurationUnit.Month:
                            startTime = referenceTime;
                            var intValue = (int)lastXValue.Value;
                            var dRoundMonth = lastXValue.Value - intValue;

                            // Uses the same split as the backward Month case. Example: 1.5 months
                            // after 10 January of a non-leap year lands on 10 February, then half
                            // of February's 28 days adds 14 days, giving 24 February.
                            endTime = referenceTime.AddMonths((int)lastXValue.Value);

                            if (dRoundMonth > 0.0001)
                            {
                                var dayCount = DateTime.DaysInMonth(endTime.Year, endTime.Month);
                                endTime = endTime.AddDays(dRoundMonth * dayCount);
                            }
                            break;
                        case DurationUnit.Week:
                            startTime = referenceTime;
                            endTime = referenceTime.AddDays(7 * lastXValue.Value);
                            break;
                        case DurationUnit.Day:
                            startTime = referenceTime;
                            endTime = referenceTime.AddDays(lastXValue.Value);
                            break;
                        case DurationUnit.Hour:
                            startTime = referenceTime;
                            endTime = referenceTime.AddHours(lastXValue.Value);
                            break;
                        case DurationUnit.Minute:
                            startTime = referenceTime;
                            endTime = referenceTime.AddMinutes(lastXValue.Value);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    break;

                // Fixed spans are subtracted directly in UTC, with no local-time alignment;
                // Last4Weeks is 28 days.
                case TimeRangeOption.Last1Minute:
                    endTime = referenceTime;
                    startTime = referenceTime.AddMinutes(-1);
                    break;
                case TimeRangeOption.Last1Hour:
                    endTime = referenceTime;
                    startTime = referenceTime.AddHours(-1);
                    break;
                case TimeRangeOption.Last1Day:
                    endTime = referenceTime;
                    startTime = referenceTime.AddDays(-1);
                    break;
                case TimeRangeOption.Last1Week:
                    endTime = referenceTime;
                    startTime = referenceTime.AddDays(-7);
                    break;
                case TimeRangeOption.Last4Weeks:
                    endTime = referenceTime;
                    startTime = referenceTime.AddDays(-28);
                    break;
                default:
                    throw new NotSupportedException("TimeOption not supported");
            }
        }

        /// <summary>
        /// Snaps the range from ComputeTimeRange onto whole local units while keeping its length.
        /// startTime and endTime are ref because SpecifiedTimeRange and All return early and leave
        /// the caller's values in place; other options overwrite both. For the XDuration, "This…"
        /// and "Until…" options, one end is aligned and the other is derived from the kept length
        /// in UTC.
        /// </summary>
        public static void ComputeTimeRangeOnFullTimeIntervalsOnly(DateTime referenceTime,
            TimeRangeOption timeRangeOption,
            Duration lastXValue, TimeSpan? minimumDuration, ref DateTime startTime, ref DateTime endTime)
        {
            if (referenceTime.Kind != DateTimeKind.Utc)
            {
                throw new ArgumentException("DateTimeKind of referenceTime argument is not valid", nameof(referenceTime));
            }
            if (timeRangeOption is TimeRangeOption.SpecifiedTimeRange or TimeRangeOption.All)
            {
                return;
            }
            ComputeTimeRange(referenceTime, timeRangeOption, lastXValue, out startTime, out endTime);
            // The length is measured on the UTC values before either end is moved. The later
            // branches add or subtract this length.
            var intervalTimeSpan = endTime - startTime;
            // A range shorter than minimumDuration is stretched to it. For example, ThisMinute at
            // 10:00:20 gives 20 seconds, and with a 5-minute minimum the kept length becomes 5
            // minutes.
            if(minimumDuration != null && intervalTimeSpan < minimumDuration)
            {
                intervalTimeSpan = (TimeSpan)minimumDuration;
            }
            // convert to local time, because UTC-time is not syncronized with wall-clock-time during daylight changes
            // for example: after sunday-october-last(night) wall-clock-time gets shifted one hour back.
            // => we must get the correct time-range in local time, then convert back to utc time
            endTime = endTime.ToLocalTime();
            startTime = startTime.ToLocalTime();
            switch (timeRangeOption)
            {
                // After the optional Floor, the end is moved to the start of its local unit,
                // converted to UTC, and the start is rebuilt from the kept length. Example without
                // minimumDuration: 2 days back from 3 March 15:30 gives a 48-hour range; the end
                // moves to 3 March 00:00 local and the start to 1 March 00:00.
                case TimeRangeOption.LastXDuration:
                    if (minimumDuration is not null)
                    {
                        endTime = endTime.Floor((TimeSpan)minimumDuration);
                    }

                    switch (lastXValue.Unit)
                    {
                        case DurationUnit.Year:
                            endTime = endTime.StartOfYear();
                            break;
                        case DurationUnit.Month:
                            endTime = endTime.StartOfMonth();
                            break;
                        case DurationUnit.Week:
                            endTime = endTime.StartOfWeek();
                            break;
                        case DurationUnit.Day:
                            endTime = endTime.StartOfDay();
                            break;
                        case DurationUnit.Hour:
                            endTime = endTime.StartOfHour();
                            break;
                        case DurationUnit.Minute:
                            endTime = endTime.StartOfMinute();
                            break;
                    }
                    // Converted before the subtraction, so the length measured in UTC is also
                    // applied in UTC. Across a daylight-saving change, the two ends are then
                    // separated by the same elapsed time, not the same wall-clock span.
                    endTime = endTime.ToUniversalTime();
                    startTime = endTime - intervalTimeSpan;
                    if (minimumDuration is not null)
                    {
                        startTime = startTime.Floor((TimeSpan)minimumDuration);
                    }
                    break;
                // Here the start is aligned instead of the end, and the end follows from the kept
                // length, so the range begins on a whole local unit.
                case TimeRangeOption.NextXDuration:
                    if (minimumDuration is not null)
                    {
                        startTime = startTime.Floor((TimeSpan)minimumDuration);
                    }
                    switch (lastXValue.Unit)
                    {
                        case DurationUnit.Year:
                            startTime = startTime.StartOfYear();
                            break;
                        case DurationUnit.Month:
                            startTime = startTime.StartOfMonth();
                            break;
                        case DurationUnit.Week:
                            startTime = startTime.StartOfWeek();
                            break;
                        case DurationUnit.Day:
                            startTime = startTime.StartOfDay();
                            break;
                        case DurationUnit.Hour:
                            startTime = startTime.StartOfHour();
                            break;
                        case DurationUnit.Minute:
                            startTime = startTime.StartOfMinute();
                            break;
                    }
                    startTime = startTime.ToUniversalTime();
                    endTime = startTime + intervalTimeSpan;
                    if (minimumDuration is not null)
                    {
                        endTime = endTime.Floor((TimeSpan)minimumDuration);
                    }
                    break;
                // ComputeTimeRange already put the start on a local unit boundary, so only the
                // optional Floor moves it, and the end is rebuilt from the kept length. Example
                // without minimumDuration: ThisHour at 10:20 keeps 10:00–10:20.
                case TimeRangeOption.ThisMinute:
                case TimeRangeOption.ThisHour:
                case TimeRangeOption.Today:
                case TimeRangeOption.ThisWeek:
                case TimeRangeOption.ThisMonth:
                    // In the "This…" and "Until…" cases startTime is still local here and is
                    // converted back to UTC after flooring.
                    if (minimumDuration is not null)
                    {
                        startTime = startTime.Floor((TimeSpan)minimumDuration);
                    }
                    startTime = startTime.ToUniversalTime();
                    endTime = startTime + intervalTimeSpan;
                    if (minimumDuration is not null)
                    {
                        endTime = endTime.Floor((TimeSpan)minimumDuration);
                    }
                    break;
                // Here the start is referenceTime itself, so the optional Floor is its only
                // alignment. The end is again the start plus the kept length.
                case TimeRangeOption.UntilNextMinute:
                case TimeRangeOption.UntilNextHour:
                case TimeRangeOption.UntilTomorrow:
                case TimeRangeOption.UntilNextWeek:
                case TimeRangeOption.UntilNextMonth:
                    if (minimumDuration is not null)
                    {
                        startTime = startTime.Floor((TimeSpan)minimumDuration);
                    }
                    startTime = startTime.ToUniversalTime();
                    endTime = startTime + intervalTimeSpan;
                    if (minimumDuration is not null)
                    {
                        endTime = endTime.Floor((TimeSpan)minimumDuration);
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the major version of the assembly that contains this code, which is not
        /// necessarily the entry assembly.
        /// </summary>
        public static int GetMajorVersion()
        {
            var asm = Assembly.GetExecutingAssembly();
            var asmName = asm.GetName();
            var ver = asmName.Version;
            return ver.Major;
        }

        /// <summary>
        /// Returns only the file name of the entry assembly's location, without its directory. It
        /// returns null when there is no entry assembly, or when building the FileInfo throws one
        /// of the caught exceptions, each of which is logged as a warning. An empty Location, for
        /// instance, makes FileInfo throw ArgumentException and so yields null.
        /// </summary>
        public static string GetEntryFileName()
        {
            if (ExecutionContext.Instance.EntryAssembly != null)
            {
                try
                {
                    return new FileInfo(ExecutionContext.Instance.EntryAssembly.Location).Name;
                }
                catch (System.Security.SecurityException securityException)
                {
                    _logger.Warning(securityException);
                }
                catch (ArgumentException argumentException)
                {
                    _logger.Warning(argumentException);
                }
                catch (UnauthorizedAccessException unauthorizedAccessException)
                {
                    _logger.Warning(unauthorizedAccessException);
                }
                catch (PathTooLongException pathTooLongException)
                {
                    _logger.Warning(pathTooLongException);
                }
                catch (NotSupportedException notSupportedException)
                {
                    _logger.Warning(notSupportedException);
                }
            }
            return null;
        }

        /// <summary>
        /// Invokes the constructor with parameters and casts the result to T. The caught reflection
        /// failures are logged and turn into false with obj set to null. An InvalidCastException
        /// from the cast is not among them and reaches the caller.
        /// </summary>
        public static bool TryInstanciateObject<T>(ConstructorInfo constructorInfo, object[] parameters, out T obj)
            where T : class
        {
            try
            {
                obj = (T)constructorInfo.Invoke(parameters);
                return true;
            }
            catch (MemberAccessException exception)
            {
                _logger.Error(exception, "Failed to create object of type '{type}'", typeof(T));
            }
            catch (NotSupportedException exception)
            {
                _logger.Error(exception, "Failed to create object of type '{type}'", typeof(T));
            }
            catch (TargetParameterCountException exception)
            {
                _logger.Error(exception, "Failed to create object of type '{type}'", typeof(T));
            }
            catch (TargetInvocationException exception)
            {
                //if a TargetInvocationException occurs, it means the contructor itself
                //threw an exception. It is nicer to log the inner exception directly
                var ex = exception.InnerException ?? exception;
                
                _logger.Error(ex, "Failed to create object of type '{type}'", typeof(T));
            }

            obj = null;
            return false;
        }

        /// <summary>
        /// Writes the named manifest resource to destinationFileName, replacing any existing file
        /// since append is false. When the resource does not exist the stream is null, and nothing
        /// is written or raised.
        /// </summary>
        public static void CopyEmbeddedResourceFile(Assembly assembly, string resourceName, string destinationFileName)
        {
            using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
            {
                if (resourceStream != null)
                {
                    // Each byte is widened one-to-one to a char and written with Latin-1
                    // encoding, which maps each char back to the same byte value.
                    var file = new byte[resourceStream.Length];
                    var characters = new char[resourceStream.Length];

                    resourceStream.Read(file, 0, (int)resourceStream.Length);
                    for (var i = 0; i <= file.Length - 1; i++)
                    {
                        characters[i] = (char)file[i];
                    }

                    using (var writer = new StreamWriter(destinationFileName, false, System.Text.Encoding.GetEncoding(28591)))
                    {
                        writer.Write(characters);
                        writer.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Decides from the pointer size: 4 bytes means a 32-bit process, 8 bytes a 64-bit one, and
        /// any other size throws ApplicationException.
        /// </summary>
        public static bool IsProcess64Bit()
        {
            switch (IntPtr.Size)
            {
                case 4:
                    return false;
                case 8:
                    return true;
                default:
                    throw new ApplicationException($"Application settings failed: IntPtr.Size {IntPtr.Size} is unsupported");
            }
        }
    }
}
