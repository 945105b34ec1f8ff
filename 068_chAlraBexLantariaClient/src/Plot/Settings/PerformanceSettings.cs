/*
 * Persists the performance mode and item-count limits on a singleton that loads its values when
 * constructed. TryApplySettings lets subscribers of SettingsChanged veto applying the settings.
 * Save and Reload call the base persistence with the same arguments the constructor uses for
 * loading.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling.PerformanceLoad;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class PerformanceSettings : LantariaSingletonSettingsBase<PerformanceSettings>
{
    public event EventHandler<PerformanceSettingsEventArgs> SettingsChanged;
    static readonly object _lock = new object();

    [LantariaSetting("Performance.Mode", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "Standard")]
    public PerformanceMode Mode { get; set; }

    [LantariaSetting("Performance.MaxDynamicItemsCount", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "250")]
    public int MaxDynamicItemsCount { get; set; }

    [LantariaSetting("Performance.MaxSpeedCurveItemsCount", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "4000")]
    public int MaxSpeedCurveItemsCount { get; set; }
    
    private PerformanceSettings()
    {
        this.Load(null, true);
    }

    /// <summary>
    /// Every handler receives the same args object, which starts with CanApplySettings set to true.
    /// With no subscribers the result is true. With several subscribers, a later handler can set
    /// the flag back to true after an earlier one cleared it.
    /// </summary>
    public bool TryApplySettings()
    {
        var args = new PerformanceSettingsEventArgs();
        this.SettingsChanged?.Invoke(this, args);
        return args.CanApplySettings;
    }

    public override void Save()
    {
        base.Save(null, true);
    }

    public override void Reload()
    {
        this.Load(null, true);
    }
    
    public void CopyFrom(PerformanceSettings source)
    {
        this.Mode = source.Mode;
    }

    /// <summary>
    /// The constructor first loads the stored values into the clone, and CopyFrom then overwrites
    /// Mode with this object's value.
    /// </summary>
    public override PerformanceSettings Clone()
    {
        PerformanceSettings clone = new PerformanceSettings();
        clone.CopyFrom(this);
        return clone;
    }
}

public class PerformanceSettingsEventArgs : EventArgs
{
    public bool CanApplySettings { get; set; } = true;
}
