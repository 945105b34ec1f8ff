/*
 * Provides DateTime helpers for aligning and rounding on raw ticks, snapping to calendar
 * boundaries, and formatting and parsing text. The alignment, Round, Ceiling and Floor methods
 * work on Ticks modulo a TimeSpan. The Round, Ceiling and Floor methods share private overloads
 * that take the already computed remainder. The Start* methods rebuild a value from its parts with
 * an optional Kind override, and the Next* methods add one unit to the matching Start* result. The
 * text methods pass the value through TimestampTimeZoneReferenceManager.Instance.Convert before
 * formatting, and TryParse tries the DateTimeFormats patterns in order.
 */
#region Using Directives

using System;
using System.Globalization;

using ch.AlraBex.Lantaria.TimeDisplay;

#endregion

namespace ch.AlraBex.Lantaria;

public static partial class DateTimeExtension
{
    #region Constants

    private const string DATE_FORMAT = "d";

    private const string TIME_FORMAT = "T";

    private const string DATE_TIME_FORMAT = "G";

    #endregion

    #region Public Properties

    /// <summary>
    /// Built once, when the type is first used, from LantariaCultureInfo.CurrentCulture, so later
    /// culture changes do not reach these patterns. Order matters: TryParse tries them by index,
    /// and ToLongTimeStampString uses index 0.
    /// </summary>
    public static string[] DateTimeFormats { get; } =
    [
        // Invariant
        "yyyy-MM-ddTHH:mm:ss.fffffffK",
        "yyyy-MM-ddTHH:mm:ss.ffffff",

        // Generic Format
        $"{LantariaCultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern} {LantariaCultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern}",    // Date and time using the LongDateTimePattern'
        $"{LantariaCultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern}" // Long date format, long time pattern: dddd dd MMMM yyyy HH:mm:ss'
    ];

    #endregion

    #region Public Methods and Operators

    public static bool IsAlignedOn(this DateTime dateTime, TimeSpan alignment)
    {
        // A zero alignment counts as aligned, which also avoids a long modulo by zero.
        if (alignment == TimeSpan.Zero)
        {
            return true;
        }

        return dateTime.Ticks % alignment.Ticks == 0;
    }

    /// <summary>
    /// An aligned value moves a full step forward, so the result is always later than the input.
    /// Otherwise the tick count is divided in decimal and rounded up: with ticks 25 and alignment
    /// 10, Ceiling(2.5) = 3 gives 30. The unaligned branch always produces Kind Utc, while the
    /// aligned branch keeps the input's Kind.
    /// </summary>
    public static DateTime GetNextAlignedOn(this DateTime dateTime, TimeSpan alignment)
    {
        if (dateTime == DateTime.MaxValue)
        {
            return dateTime;
        }

        return IsAlignedOn(dateTime, alignment)
            ? dateTime.Add(alignment)
            : new DateTime((long)(Math.Ceiling(dateTime.Ticks / (decimal)alignment.Ticks) * alignment.Ticks), DateTimeKind.Utc);
    }

    public static DateTime GetPreviousOrCurrentAlignedOn(this DateTime timeStamp, TimeSpan alignment)
    {
        if (timeStamp == DateTime.MaxValue)
        {
            return timeStamp;
        }

        // Integer division truncates: with ticks 25 and alignment 10, 25 / 10 * 10 = 20. The
        // unaligned result is Kind Utc.
        return IsAlignedOn(timeStamp, alignment)
            ? timeStamp
            : new DateTime(timeStamp.Ticks / alignment.Ticks * alignment.Ticks, DateTimeKind.Utc);
    }

    public static DateTime Round(this DateTime dateTime, TimeSpan precision)
    {
        if (dateTime == DateTime.MaxValue)
        {
            return dateTime;
        }

        // A remainder of at least half the precision rounds up, so midpoints go up. With precision
        // 10 ticks, ticks 25 give remainder 5 and become 30, while ticks 24 give remainder 4 and
        // become 20.
        long overflow = dateTime.Ticks % precision.Ticks;
        return (overflow >= precision.Ticks / 2) ? dateTime.Ceiling(precision, overflow) : dateTime.Floor(overflow);
    }

    public static DateTime Ceiling(this DateTime dateTime, TimeSpan precision)
    {
        // A zero precision returns the input unchanged instead of dividing by zero.
        if (precision.Ticks == 0)
        {
            return dateTime;
        }
        long overflow = dateTime.Ticks % precision.Ticks;

        return dateTime.Ceiling(precision, overflow);
    }

    public static DateTime Floor(this DateTime dateTime, TimeSpan precision)
    {
        if (precision.Ticks == 0)
        {
            return dateTime;
        }
        long overflow = dateTime.Ticks % precision.Ticks;
        return dateTime.Floor(overflow);
    }

    public static DateTime RoundAtMillisecond(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;

        // This subtracts the sub-millisecond ticks, so it only truncates and never rounds up. The
        // kind argument replaces the input's Kind when it is given.
        long ticks = dateTime.Ticks;
        return new DateTime(ticks - ticks % TimeSpan.TicksPerMillisecond, kind.Value);
    }

    public static DateTime StartOfMinute(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;

        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0, kind.Value);
    }

    public static DateTime StartOfHour(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0, kind.Value);
    }

    public static DateTime StartOfDay(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, kind.Value);
    }

    public static DateTime StartOfWeek(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;
        // Days since the culture's first day of the week, wrapped into 0..6. Wednesday (3) with
        // Monday (1) gives 2. Sunday (0) with Monday gives -1, which becomes 6.
        int diff = dateTime.DayOfWeek - LantariaCultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
        if (diff < 0)
        {
            diff += 7;
        }

        DateTime date;

        try
        {
            // Stepping back from a date near DateTime.MinValue throws, so the result is clamped to
            // MinValue.
            date = dateTime.AddDays(-1 * diff).Date;
        }
        catch (ArgumentOutOfRangeException)
        {
            date = DateTime.MinValue;
        }

        return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, kind.Value);
    }

    public static DateTime StartOfMonth(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;
        return new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, kind.Value);
    }

    public static DateTime StartOfYear(this DateTime dateTime, DateTimeKind? kind = null)
    {
        kind ??= dateTime.Kind;
        return new DateTime(dateTime.Year, 1, 1, 0, 0, 0, kind.Value);
    }

    public static DateTime NextMinute(this DateTime dateTime, DateTimeKind? kind = null)
    {
        // The kind argument is not passed on, so the Next* results keep the input's Kind.
        return dateTime.StartOfMinute() + TimeSpan.FromMinutes(1);
    }

    public static DateTime NextHour(this DateTime dateTime, DateTimeKind? kind = null)
    {
        return dateTime.StartOfHour() + TimeSpan.FromHours(1);
    }

    public static DateTime NextDay(this DateTime dateTime, DateTimeKind? kind = null)
    {
        return dateTime.StartOfDay() + TimeSpan.FromDays(1);
    }

    public static DateTime NextWeek(this DateTime dateTime, DateTimeKind? kind = null)
    {
        return dateTime.StartOfWeek() + TimeSpan.FromDays(7);
    }

    public static DateTime NextMonth(this DateTime dateTime, DateTimeKind? kind = null)
    {
        DateTime startOfMonth = dateTime.StartOfMonth();
        int daysInMonth = DateTime.DaysInMonth(startOfMonth.Year, startOfMonth.Month);
        // Adding the month's day count to its first day reaches the first of the next month. For
        // February 2024, 29 days lead to 1 March.
        return startOfMonth + TimeSpan.FromDays(daysInMonth);
    }

    public static string ToLongTimeStampString(this DateTime dateTime)
    {
        return dateTime.ToString(DateTimeFormats[0]);
    }

    public static string GetTimeOffset(this DateTime time)
    {
        // The hour and minute parts of the local UTC offset are read separately. Minutes are not
        // zero-padded: +5:30 gives "+5:30", and a zero offset gives an empty string.
        int minutesOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(time).Minutes;
        int hoursOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(time).Hours;
        int minutes = Math.Abs(minutesOffset % 60);

        if (hoursOffset == 0)
        {
            return minutes == 0 ? string.Empty : "+" + hoursOffset + ":" + minutes;
        }

        if (hoursOffset > 0)
        {
            return minutes == 0 ? "+" + Math.Abs(hoursOffset) : "+" + Math.Abs(hoursOffset) + ":" + minutes;
        }

        return minutes == 0 ? "-" + Math.Abs(hoursOffset) : "-" + Math.Abs(hoursOffset) + ":" + minutes;
    }

    public static DateTime StripMilliseconds(this DateTime time)
    {
        // Only the millisecond component is removed, so ticks below one millisecond stay.
        return time.AddMilliseconds(-time.Millisecond);
    }

    #endregion

    #region Methods

    public static string GetDateTimeText(this DateTime dateTime)
    {
        // General date and time pattern, formatted with the millisecond culture.
        return TimestampTimeZoneReferenceManager.Instance.Convert(dateTime).ToString(DATE_TIME_FORMAT, LantariaCultureInfo.MillisecondPrecisionCulture);
    }

    public static string GetDateTimeText(this DateTime dateTime, TimestampTimeZone timestampTimeZone)
    {
        // Same as the overload above, but converts using the given time zone.
        return TimestampTimeZoneReferenceManager.Instance.Convert(dateTime, timestampTimeZone)
                                                .ToString(DATE_TIME_FORMAT, LantariaCultureInfo.MillisecondPrecisionCulture);
    }

    public static string GetTimeText(this DateTime dateTime)
    {
        return TimestampTimeZoneReferenceManager.Instance.Convert(dateTime).ToString("T", LantariaCultureInfo.MillisecondPrecisionCulture);
    }

    public static string GetTimeText(this DateTime dateTime, TimestampTimeZone timestampTimeZone)
    {
        return TimestampTimeZoneReferenceManager.Instance.Convert(dateTime, timestampTimeZone)
                                                .ToString("T", LantariaCultureInfo.MillisecondPrecisionCulture);
    }

    public static string GetDateText(this DateTime dateTime)
    {
        // No format provider is passed here, so the date uses the current thread culture, unlike
        // the time texts.
        return TimestampTimeZoneReferenceManager.Instance.Convert(dateTime).ToString("d");
    }

    public static string GetDateText(this DateTime dateTime, TimestampTimeZone timestampTimeZone)
    {
        return TimestampTimeZoneReferenceManager.Instance.Convert(dateTime, timestampTimeZone).ToString("d");
    }

    public static bool AlmostEquals(this DateTime dateTime, DateTime otherDateTime, long ticksTolerance = 5)
    {
        // The tolerance is inclusive. The default of 5 ticks is 500 nanoseconds.
        return Math.Abs(dateTime.Ticks - otherDateTime.Ticks) <= ticksTolerance;
    }

    public static DateTime CeilDateTimeTo100Ms(this DateTime dateTime)
    {
        return dateTime.CeilDateTime(TimeSpan.TicksPerMillisecond * 100);
    }

    public static DateTime CeilDateTimeTo1S(this DateTime dateTime)
    {
        return dateTime.CeilDateTime(TimeSpan.TicksPerMillisecond * 1000);
    }

    public static DateTime CeilDateTime(this DateTime dateTime, long ticks)
    {
        // Integer division drops the remainder, so this truncates: 1,234 ms at 100 ms steps
        // becomes 1,200 ms. The new DateTime has Kind Unspecified.
        return new DateTime(dateTime.Ticks / ticks * ticks);
    }

    public static bool TryParse(string dateTimeString, out DateTime dateTime)
    {
        // A failed TryParseExact overwrites the out value with DateTime.MinValue, so a false
        // result leaves MinValue rather than Now. AssumeLocal treats input without an offset as
        // local time.
        dateTime = DateTime.Now;

        foreach(string dateTimeFormat in DateTimeFormats)
        {
            if(DateTime.TryParseExact(dateTimeString, dateTimeFormat, LantariaCultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dateTime))
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    private static DateTime Ceiling(this DateTime dateTime, TimeSpan precision, long overflow)
    {
        // A remainder of zero means the value already lies on a boundary.
        return overflow == 0 ? dateTime : dateTime.AddTicks(precision.Ticks - overflow);
    }

    private static DateTime Floor(this DateTime dateTime, long toRemove)
    {
        return toRemove == 0 ? dateTime : dateTime.AddTicks(-toRemove);
    }
}
