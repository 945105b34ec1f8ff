/*
 * Persists the orbit plot's X axis dimension, its axis range scale mode and its waveform flag on a
 * singleton. The X axis id is held privately as a GUID and resolved through XAxisDimensionType,
 * which replaces it with the attribute default when it does not map into
 * AvailableXAxisDimensionTypes. General options are reached through SettingsBase rather than
 * duplicated here.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class OrbitPlotSettings : LantariaSingletonSettingsBase<OrbitPlotSettings>
{
    [LantariaSetting("PlotSettings.Orbit.XAxisDimensionTypeId",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "D7617D51-9CCF-4f32-92DD-D2EA8264F989")]
    private Guid XAxisDimensionTypeId { get; set; }
    
    public SeriesDimensionType XAxisDimensionType
    {
        get
        {
            SeriesDimensionType value = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
            // Only Duration and Revolutions are accepted. Any other resolved type is replaced by
            // the attribute default, and that id is stored back so the next read skips the
            // fallback.
            if (!AvailableXAxisDimensionTypes.Contains(value))
            {
                value = this.GetDefaultSeriesDimensionType(nameof(this.XAxisDimensionTypeId));
                this.XAxisDimensionTypeId = value.Id;
            }
            return value;
        }
        set
        {
            this.XAxisDimensionTypeId = value.Id;
        }
    }

    [LantariaSetting("PlotSettings.Orbit.AxisRangeScaleMode",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "EightRevolutions")]
    public ScaleMode AxisRangeScaleMode { get; set; }

    [LantariaSetting("PlotSettings.Orbit.DisplayWaveforms",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "true")]
    public bool DisplayWaveforms { get; set; }

    /// <summary>
    /// Returns the live GeneralPlotSettings singleton on every access. Because it is computed,
    /// Clone does not carry it.
    /// </summary>
    public GeneralPlotSettings SettingsBase => GeneralPlotSettings.Instance;
    
    public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes =
    {
        SeriesDimensionType.Duration, SeriesDimensionType.Revolutions
    };

    public override OrbitPlotSettings Clone()
    {
        return new OrbitPlotSettings
        {
            XAxisDimensionType = Instance.XAxisDimensionType,
            AxisRangeScaleMode = Instance.AxisRangeScaleMode,
            DisplayWaveforms = Instance.DisplayWaveforms
        };
    }
}
