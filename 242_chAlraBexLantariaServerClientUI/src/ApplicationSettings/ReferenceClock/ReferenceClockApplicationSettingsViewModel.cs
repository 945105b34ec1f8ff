using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Timing.Common;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.ReferenceClock;

/// <summary>
/// This is the view model dedicated to the application settings for the reference clock.
/// </summary>
public partial class ReferenceClockApplicationSettingsViewModel : IApplicationSettingsViewModel
{
    public string SettingsName { get; }

    public DelegateCommand ApplyNewTimeCommand { get; }

    /// <summary>
    /// When true a new time can be applied
    /// </summary>
    public bool CanApplyNewTime
    {
        get { return GetValue<bool>(); }
        private set { SetValue(value); }
    }

    /// <summary>
    /// When true a new time can be applied and this site is not the master
    /// </summary>
    public bool CanApplyNewTimeAndIsNotMaster
    {
        get { return GetValue<bool>(); }
        private set { SetValue(value); }
    }

    /// <summary>
    /// The date now
    /// </summary>
    public DateTime Date
    {
        get { return GetValue<DateTime>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// The time now
    /// </summary>
    public DateTime Time
    {
        get { return GetValue<DateTime>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// The time generator that generates the new time
    /// </summary>
    public ISoftwareTimeGenerator SoftwareTimeGenerator { get; private set; }

    public bool IsTimeSynchroMasterMode
    {
        get { return LANTARIASite.Instance.IsTimeSynchroMasterMode; }
    }

    /// <summary>
    /// Makes the first IsGpsLock assignment reach the time generator even when SetValue reports no
    /// change, as with false on a fresh instance.
    /// </summary>
    private bool isGpsLockInitialized;

    /// <summary>
    /// When true the gps is lock with the actual software time. This value is set to false after the reference clock has been
    /// updated.
    /// </summary>
    public bool IsGpsLock
    {
        get { return GetValue<bool>(); }
        set
        {
            // Runs on a real change, or once on the constructor's assignment, so the generator is
            // always driven into the lock state read at construction.
            if (SetValue(value) || !isGpsLockInitialized)
            {
                if (value)
                {
                    SoftwareTimeGenerator.LockGPSToInternalClock();
                    // Locking the GPS to the internal clock turns off manual time entry.
                    CanApplyNewTime = false;
                }
                else
                {
                    SoftwareTimeGenerator.ReleaseGPSClock();
                }

                // Master-mode bindings are refreshed together with any lock change.
                NotifyLANTARIASiteTimeSynchroMasterModeChanged();

                isGpsLockInitialized = true;
            }
        }
    }

    /// <summary>
    /// Gets a value indicating whether the OPUS Server is master.
    /// </summary>
    public bool LANTARIASiteTimeSynchroMasterMode
    {
        // Reads the site live; the setter goes through Start/Stop, which do nothing when the site
        // is already in the requested mode.
        get { return LANTARIASite.Instance.IsTimeSynchroMasterMode; }
        set
        {
            if (value)
            {
                StartToBeMasterClock();
            }
            else
            {
                StopToBeMasterClock();
            }
        }
    }

    public ReferenceClockApplicationSettingsViewModel() : base(ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources.ApplicationSettingsReferenceClock)
    {
        SettingsName = "Reference clock";

        SoftwareTimeGenerator =
            PrismServiceProvider.Instance.GetService<ISoftwareTimeGenerator>();

        ApplyNewTimeCommand = new DelegateCommand(ApplyNewTime);

        // Must come after SoftwareTimeGenerator is assigned, because the IsGpsLock setter calls
        // into it.
        IsGpsLock = SoftwareTimeGenerator.IsGPSLocked();

        // Observe the LANTARIA site configuration
        LANTARIASite.Instance.SettingsChanged +=
            new EventHandler<ILantariaSite, EventArgs>(OnLANTARIASite_SettingsChanged);
    }

    /// <summary>
    /// No-op when already master, so no change notification is raised.
    /// </summary>
    private void StartToBeMasterClock()
    {
        if (LANTARIASite.Instance.IsTimeSynchroMasterMode)
        {
            return; // Nothing needs to be done
        }

        LANTARIASite.Instance.IsTimeSynchroMasterMode = true;
        NotifyLANTARIASiteTimeSynchroMasterModeChanged();
    }

    /// <summary>
    /// No-op when already not master, so no change notification is raised.
    /// </summary>
    private void StopToBeMasterClock()
    {
        if (!LANTARIASite.Instance.IsTimeSynchroMasterMode)
        {
            return; // Nothing needs to be done
        }

        LANTARIASite.Instance.IsTimeSynchroMasterMode = false;
        NotifyLANTARIASiteTimeSynchroMasterModeChanged();
    }

    private void ApplyNewTime()
    {
        // Takes the day from Date and the time of day from Time. For example, Date at 00:00 and
        // Time at 14:30 give 14:30 on Date's day. Any time of day carried by Date is added on top.
        SoftwareTimeGenerator.SetTime(Date + Time.TimeOfDay);
        // Re-read from the generator rather than assumed, so the setter follows whatever lock
        // state exists after the new time.
        IsGpsLock = SoftwareTimeGenerator.IsGPSLocked();
    }

    private void NotifyLANTARIASiteTimeSynchroMasterModeChanged()
    {
        OnPropertyChanged(nameof(LANTARIASiteTimeSynchroMasterMode));
    }

    /// <summary>
    /// Site settings can change elsewhere, so the master-mode binding is re-announced on every
    /// settings change.
    /// </summary>
    private void OnLANTARIASite_SettingsChanged(ILantariaSite lantariaSite, EventArgs args)
    {
        NotifyLANTARIASiteTimeSynchroMasterModeChanged();
    }
}
