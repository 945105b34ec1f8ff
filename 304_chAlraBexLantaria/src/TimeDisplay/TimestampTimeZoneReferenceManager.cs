/*
 * A process-wide singleton that holds the chosen timestamp display zone (local, site or UTC) and
 * converts DateTime values into it. Values whose Kind is Unspecified are read as wall-clock time
 * in the current site zone; Utc and Local values use their Kind. A timer started by the
 * constructor polls the machine's local zone every second and raises TimestampTimeZoneChanged when
 * it changes. The same event fires when the display mode changes, or when the site zone changes
 * while site time is shown. Setters raise the event after releasing m_lock, so subscribers run
 * without holding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Timer = System.Timers.Timer;

namespace ch.AlraBex.Lantaria.TimeDisplay;

public sealed class TimestampTimeZoneReferenceManager
{
    private const int WATCH_TIMEZONE_TIMEOUT_MS = 1000;
    /// <summary>
    /// Built on first use of the type; its timer then keeps polling for the life of the process.
    /// </summary>
    public static TimestampTimeZoneReferenceManager Instance { get; } = new TimestampTimeZoneReferenceManager();
    private TimestampTimeZone m_timestampTimeZone = TimestampTimeZone.UtcTime;
    private IEnumerable<TimeZoneInfo> m_availableSiteTimeZoneInfos = Enumerable.Empty<TimeZoneInfo>();
    private TimeZoneInfo m_currentSiteTimeZoneInfo;
    /// <summary>
    /// Last local zone seen; compared after clearing the TimeZoneInfo cache to detect a system zone
    /// change.
    /// </summary>
    private TimeZoneInfo m_localTimeZoneInfo = TimeZoneInfo.Local;
    private readonly object m_lock = new object();
    public TimeZoneInfo CurrentSiteTimeZoneInfo
    {
        get
        {
            return m_currentSiteTimeZoneInfo;
        }
        // A null value throws and an equal zone returns early. The event is raised only when site
        // time is the active display mode.
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(10506));
            }
            bool flag = false;
            lock (m_lock)
            {
                if (m_currentSiteTimeZoneInfo != null && m_currentSiteTimeZoneInfo.Equals(value))
                {
                    return;
                }
                m_currentSiteTimeZoneInfo = value;
                flag = (m_timestampTimeZone == TimestampTimeZone.SiteTime);
            }
            if (flag)
            {
                NotifyTimestampTimeZoneChanged();
            }
        }
    }
    public IEnumerable<TimeZoneInfo> AvailableSiteTimeZoneInfos
    {
        get
        {
            return m_availableSiteTimeZoneInfos;
        }
        // An empty sequence is stored but leaves the site zone as it is. Otherwise a missing or
        // absent site zone becomes the first entry, through the CurrentSiteTimeZoneInfo setter,
        // which may raise the event.
        set
        {
            m_availableSiteTimeZoneInfos = value;
            if (!value.Any())
            {
                return;
            }
            if (CurrentSiteTimeZoneInfo == null || !value.Contains(CurrentSiteTimeZoneInfo))
            {
                CurrentSiteTimeZoneInfo = value.First();
            }
        }
    }
    public TimeZoneInfo TimeZoneInfo => GetTimeZoneInfo(TimestampTimeZone);
    public TimestampTimeZone TimestampTimeZone
    {
        get
        {
            lock (m_lock)
            {
                return m_timestampTimeZone;
            }
        }
        // The event is raised outside the lock and only when the value actually changes.
        set
        {
            lock (m_lock)
            {
                if (m_timestampTimeZone == value)
                {
                    return;
                }
                m_timestampTimeZone = value;
            }
            NotifyTimestampTimeZoneChanged();
        }
    }
    public event EventHandler TimestampTimeZoneChanged;
    private TimestampTimeZoneReferenceManager()
    {
        Timer timer = new Timer(1000.0);
        timer.Elapsed += OnCheckTimeZoneTimerElapsed;
        timer.Start();
    }
    /// <summary>
    /// For Unspecified values the site zone is the source; for other kinds the source is null and
    /// the Kind is used instead.
    /// </summary>
    public DateTime Convert(DateTime dateTime)
    {
        return ConvertInternal(dateTime, (dateTime.Kind == DateTimeKind.Unspecified) ? m_currentSiteTimeZoneInfo : null, TimestampTimeZone);
    }
    public DateTime Convert(DateTime dateTime, TimestampTimeZone toTimestampTimeZone)
    {
        return ConvertInternal(dateTime, (dateTime.Kind == DateTimeKind.Unspecified) ? m_currentSiteTimeZoneInfo : null, toTimestampTimeZone);
    }
    public DateTime Convert(DateTime dateTime, TimeZoneInfo fromTimeZoneInfo)
    {
        return ConvertInternal(dateTime, fromTimeZoneInfo, TimestampTimeZone);
    }
    public DateTime Convert(DateTime dateTime, TimeZoneInfo fromTimeZoneInfo, TimestampTimeZone toTimestampTimeZone)
    {
        return ConvertInternal(dateTime, fromTimeZoneInfo, toTimestampTimeZone);
    }
    /// <summary>
    /// For LocalComputerTime the cache is cleared so TimeZoneInfo.Local reflects the current system
    /// setting. The event fires only if the local zone changed while it is the active mode.
    /// </summary>
    public TimeZoneInfo GetTimeZoneInfo(TimestampTimeZone timestampTimeZone)
    {
        TimeZoneInfo result;
        bool localChanged = false;
        lock (m_lock)
        {
            switch (timestampTimeZone)
            {
                case TimestampTimeZone.LocalComputerTime:
                TimeZoneInfo.ClearCachedData();
                localChanged = !m_localTimeZoneInfo.Equals(TimeZoneInfo.Local) && TimestampTimeZone == TimestampTimeZone.LocalComputerTime;
                m_localTimeZoneInfo = TimeZoneInfo.Local;
                result = m_localTimeZoneInfo;
                break;
                case TimestampTimeZone.SiteTime:
                result = m_currentSiteTimeZoneInfo;
                break;
                case TimestampTimeZone.UtcTime:
                result = System.TimeZoneInfo.Utc;
                break;
                default:
                throw new NotSupportedException($"{EncryptedStrings.Get(10516)}{TimestampTimeZone}");
            }
        }
        if (localChanged)
        {
            NotifyTimestampTimeZoneChanged();
        }
        return result;
    }
    /// <summary>
    /// Utc and Local values use the framework conversion; Unspecified ones are read as site time.
    /// </summary>
    public DateTime ConvertToUniversalTime(DateTime dateTime)
    {
        if (dateTime.Kind != DateTimeKind.Unspecified)
        {
            return dateTime.ToUniversalTime();
        }
        return ConvertFromUnspecified(dateTime, m_currentSiteTimeZoneInfo, TimestampTimeZone.UtcTime);
    }
    public DateTime ConvertToLocalTime(DateTime dateTime)
    {
        if (dateTime.Kind != DateTimeKind.Unspecified)
        {
            return dateTime.ToLocalTime();
        }
        return ConvertFromUnspecified(dateTime, m_currentSiteTimeZoneInfo, TimestampTimeZone.LocalComputerTime);
    }
    private void NotifyTimestampTimeZoneChanged()
    {
        this.TimestampTimeZoneChanged?.Invoke(this, EventArgs.Empty);
    }
    /// <summary>
    /// Reads the value as wall time in fromTimeZoneInfo and subtracts that zone's offset to get
    /// UTC. For example, 10:00 at +02:00 gives 08:00 UTC. A null zone means an offset of zero. Site
    /// time as the target returns the input unchanged.
    /// </summary>
    private static DateTime ConvertFromUnspecified(DateTime dateTime, TimeZoneInfo fromTimeZoneInfo, TimestampTimeZone toTimestampTimeZone)
    {
        if (dateTime.Kind != DateTimeKind.Unspecified)
        {
            throw new ArgumentException(EncryptedStrings.Get(10407));
        }
        if (toTimestampTimeZone == TimestampTimeZone.SiteTime)
        {
            return dateTime;
        }
        TimeSpan timeSpan = fromTimeZoneInfo?.GetUtcOffset(dateTime) ?? TimeSpan.Zero;
        DateTime result;
        try
        {
            // Subtract throws at the ends of the DateTime range. A negative offset pushes past
            // MaxValue, so the result clamps to MaxValue; a positive offset near MinValue clamps
            // to MinValue.
            result = new DateTime(dateTime.Subtract(timeSpan).Ticks, DateTimeKind.Utc);
        }
        catch (ArgumentOutOfRangeException)
        {
            result = ((timeSpan < TimeSpan.Zero) ? DateTime.MaxValue : DateTime.MinValue);
        }
        switch (toTimestampTimeZone)
        {
            case TimestampTimeZone.LocalComputerTime:
            return result.ToLocalTime();
            case TimestampTimeZone.UtcTime:
            return result;
            default:
            throw new NotSupportedException($"{EncryptedStrings.Get(10419)}{toTimestampTimeZone}");
        }
    }
    /// <summary>
    /// Every branch runs under m_lock, so the site zone cannot change midway through a conversion.
    /// </summary>
    private DateTime ConvertInternal(DateTime dateTime, TimeZoneInfo fromTimeZoneInfo, TimestampTimeZone toTimestampTimeZone)
    {
        DateTime result;
        lock (m_lock)
        {
            switch (toTimestampTimeZone)
            {
                case TimestampTimeZone.LocalComputerTime:
                result = ((dateTime.Kind == DateTimeKind.Unspecified) ? ConvertFromUnspecified(dateTime, fromTimeZoneInfo, toTimestampTimeZone) : dateTime.ToLocalTime());
                break;
                case TimestampTimeZone.SiteTime:
                // No conversion is needed when the value is already wall time in the site zone, or
                // when no site zone is set.
                if (dateTime.Kind == DateTimeKind.Unspecified && m_currentSiteTimeZoneInfo != null && m_currentSiteTimeZoneInfo.Equals(fromTimeZoneInfo))
                {
                    result = dateTime;
                    break;
                }
                if (m_currentSiteTimeZoneInfo == null)
                {
                    result = dateTime;
                    break;
                }
                {
                    // First normalises to UTC, then takes the site offset at that UTC instant and
                    // adds it. For example, 12:00 UTC with a +05:30 site gives TotalHours 5.5 and
                    // 17:30, returned with Kind Unspecified.
                    DateTime dateTime2 = (dateTime.Kind == DateTimeKind.Unspecified) ? ConvertFromUnspecified(dateTime, fromTimeZoneInfo, TimestampTimeZone.UtcTime) : dateTime.ToUniversalTime();
                    TimeSpan utcOffset = m_currentSiteTimeZoneInfo.GetUtcOffset(dateTime2);
                    double totalHours = utcOffset.TotalHours;
                    try
                    {
                        DateTime dateTime3 = dateTime2.AddHours(totalHours);
                        result = new DateTime(dateTime3.Ticks, DateTimeKind.Unspecified);
                        break;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // AddHours overflow clamps to MaxValue for positive offsets and MinValue
                        // for others.
                        result = ((totalHours > 0.0) ? DateTime.MaxValue : DateTime.MinValue);
                        break;
                    }
                }
                case TimestampTimeZone.UtcTime:
                result = ((dateTime.Kind == DateTimeKind.Unspecified) ? ConvertFromUnspecified(dateTime, fromTimeZoneInfo, toTimestampTimeZone) : dateTime.ToUniversalTime());
                break;
                default:
                throw new NotSupportedException($"{EncryptedStrings.Get(10385)}{TimestampTimeZone}");
            }
        }
        return result;
    }
    /// <summary>
    /// Runs on a System.Timers thread-pool thread every second. Unlike GetTimeZoneInfo, it raises
    /// the event on any local zone change, whichever display mode is active.
    /// </summary>
    private void OnCheckTimeZoneTimerElapsed(object sender, ElapsedEventArgs e)
    {
        TimeZoneInfo.ClearCachedData();
        TimeZoneInfo local = TimeZoneInfo.Local;
        if (!m_localTimeZoneInfo.Equals(local))
        {
            m_localTimeZoneInfo = local;
            NotifyTimestampTimeZoneChanged();
        }
    }
}
