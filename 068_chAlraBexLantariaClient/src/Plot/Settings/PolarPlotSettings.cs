/*
 * Persists the polar plot's trend X axis together with its trend, label and origin-probe flags on
 * a singleton. TrendXAxisDimensionType maps the private GUID to a SeriesDimensionType. When the
 * result is not Time, ElapsedTime or RotationSpeed, it substitutes the attribute default and
 * stores that. Clone builds a new object from the current singleton values.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class PolarPlotSettings : LantariaSingletonSettingsBase<PolarPlotSettings>
{
    /// <summary>
    /// The default id string is the same one ShaftCenterlinePlotSettings uses, but the key differs,
    /// so the two plots hold their choices under separate settings.
    /// </summary>
    [LantariaSetting("PlotSettings.Polar.XAxisDimensionTypeId",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "0F471360-612A-4579-938D-FB45739BA73C")]
    private Guid XAxisDimensionTypeId { get; set; }

    [LantariaSetting("PlotSettings.Polar.DisplayTrends",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "false")]
    public bool DisplayTrends { get; set; }
    
    [LantariaSetting("PlotSettings.Polar.DisplayLabels",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayLabels { get; set; }
    
    [LantariaSetting("PlotSettings.Polar.OriginProbeLocation",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool OriginProbeLocation { get; set; }
    
    public SeriesDimensionType TrendXAxisDimensionType
    {
        get
        {
            SeriesDimensionType value = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
            // The fallback value is written back and returned without being checked against the
            // list again, so the attribute default alone decides what an invalid stored id
            // becomes.
            if (!AvailableTrendXAxisDimensionTypes.Contains(value))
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
    
    public readonly SeriesDimensionType[] AvailableTrendXAxisDimensionTypes =
    {
        SeriesDimensionType.Time, SeriesDimensionType.ElapsedTime, SeriesDimensionType.RotationSpeed
    };

    public override PolarPlotSettings Clone()
    {
        return new PolarPlotSettings
        {
            TrendXAxisDimensionType = Instance.TrendXAxisDimensionType,
            DisplayTrends = Instance.DisplayTrends,
            DisplayLabels = Instance.DisplayLabels,
            OriginProbeLocation = Instance.OriginProbeLocation
        };
    }
}
