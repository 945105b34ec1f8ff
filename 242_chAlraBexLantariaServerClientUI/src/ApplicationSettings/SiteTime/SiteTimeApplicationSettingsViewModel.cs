/*
 * Exposes the site's time zone settings and shows a UTC clock string. Values are read and written
 * directly on the LANTARIASite singleton rather than kept in local fields. Because the getters
 * have no backing fields, each setter pushes its change to the site and then raises change
 * notifications for every property that depends on it. A one-second timer keeps the clock text
 * refreshing.
 */
using System.Timers;
using ch.AlraBex.Lantaria.Timing.Common;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.SiteTime;

/// <summary>
/// This is the view model dedicated to the application settings for the site time.
/// </summary>
public partial class SiteTimeApplicationSettingsViewModel : IApplicationSettingsViewModel
{
    public string SettingsName { get; }

    /// <summary>
    /// Gets the time zone override.
    /// </summary>
    public bool TimeZoneOverride
    {
        get { return LANTARIASite.Instance.OverrideTimeZone; }
    }

    /// <summary>
    /// Gets the time zone ID.
    /// </summary>
    public TimeZoneDescriptor TimeZoneDescriptor
    {
        get { return LANTARIASite.Instance.TimeZoneDescriptor; }
        set
        {
            // A null value is ignored. A descriptor that the != operator finds equal to the
            // current one is also ignored, so no notifications fire.
            if(value != null && LANTARIASite.Instance.TimeZoneDescriptor != value)
            {
                LANTARIASite.Instance.SetTimeZoneDescriptor(value);
                OnPropertyChanged(nameof(TimeZoneDescriptor));
                // UniversalTime is notified here because, when the time zone is user-defined, it
                // is computed from this descriptor's offset.
                OnPropertyChanged(nameof(UniversalTime));
                OnPropertyChanged(nameof(IsTimeZoneDefinedByUser));
                OnPropertyChanged(nameof(TimeZoneOverride));
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether the time zone defined by user.
    /// </summary>
    public bool IsTimeZoneDefinedByUser
    {
        get { return LANTARIASite.Instance.IsTimeZoneDefinedByUser; }
        set
        {
            if(LANTARIASite.Instance.IsTimeZoneDefinedByUser != value)
            {
                LANTARIASite.Instance.IsTimeZoneDefinedByUser = value;
                OnPropertyChanged(nameof(TimeZoneDescriptor));
                OnPropertyChanged(nameof(IsTimeZoneDefinedByUser));
                OnPropertyChanged(nameof(TimeZoneOverride));
            }
        }
    }

    /// <summary>
    /// Gets the universal time.
    /// </summary>
    public string UniversalTime
    {
        get
        {
            if (IsTimeZoneDefinedByUser)
            {
                // For a user-defined zone, the descriptor's UTC offset is shown rather than a
                // clock time. For example, 198000000000 ticks is 5.5 hours, which displays as
                // 05:30.
                return new TimeSpan(LANTARIASite.Instance.TimeZoneDescriptor.UTCOffsetTicks).ToString(@"hh\:mm");
            }
            // Otherwise the current UTC wall time is shown in 24-hour form, such as 17:05.
            return DateTime.UtcNow.ToString(@"HH\:mm");
        }
    }

    private readonly Timer m_updateTime;

    public SiteTimeApplicationSettingsViewModel() : base(ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources.ApplicationSettingsSiteTime)
    {
        UseCurrentCommand = new ch.AlraBex.Lantaria.Wpf.Commands.AsyncDelegateCommand(UseCurrentTimeZone);
        SettingsName = "Site Time";
        // System.Timers.Timer raises Elapsed on a thread-pool thread, so the UniversalTime
        // notification is sent from that thread every 1000 ms.
        m_updateTime = new Timer(1000);
        m_updateTime.Elapsed += (_, _) =>
        {
            OnPropertyChanged(nameof(UniversalTime));
        };
        m_updateTime.Start();
    }
}
