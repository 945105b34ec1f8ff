/*
 * Persists the polar waveform plot's X axis dimension as a private GUID and exposes it through
 * XAxisDimensionType. That property accepts only Pole or Angle, and otherwise substitutes the
 * attribute default and stores it.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class PolarWaveformPlotSettings : LantariaSingletonSettingsBase<PolarWaveformPlotSettings>
{
    [LantariaSetting("PlotSettings.PolarWaveform.XAxisDimensionTypeId",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "89016172-3CE9-4bd0-8F7F-5041CFCC6297")]
    private Guid XAxisDimensionTypeId { get; set; }
    
    public readonly SeriesDimensionType[] AvailableXAxisDimensionTypes =
    {
        SeriesDimensionType.Pole, SeriesDimensionType.Angle
    };
        
    public SeriesDimensionType XAxisDimensionType
    {
        get
        {
            SeriesDimensionType value = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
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

    /// <summary>
    /// The only copied value is read from the shared Instance, so the read can rewrite the
    /// singleton's stored id before the setter keeps just the Id in the new object.
    /// </summary>
    public override PolarWaveformPlotSettings Clone()
    {
        return new PolarWaveformPlotSettings
        {
            XAxisDimensionType = Instance.XAxisDimensionType
        };
    }
}
