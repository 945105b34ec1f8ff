/*
 * Stores the correlation plot's trend options as persisted settings on a singleton. The X axis
 * choice is kept as a private GUID and exposed through TrendXAxisDimensionType, which resolves it
 * to a SeriesDimensionType and falls back to the attribute default when the result is not one of
 * AvailableTrendXAxisDimensionTypes.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class CorrelationPlotSettings : LantariaSingletonSettingsBase<CorrelationPlotSettings>
{
    [LantariaSetting("PlotSettings.Correlation.XAxisDimensionTypeId", LantariaSettingUserScope.AllUsers, 
        LantariaSettingApplicationScope.AllApplications, "A737BB9B-73C1-443c-AAC5-543597B57EA2")]
    private Guid XAxisDimensionTypeId { get; set; }

    [LantariaSetting("PlotSettings.Correlation.DisplayTrends", LantariaSettingUserScope.AllUsers,
        LantariaSettingApplicationScope.AllApplications, "true")]
    public bool DisplayTrends { get; set; }
    
    public SeriesDimensionType TrendXAxisDimensionType
    {
        get
        {
            SeriesDimensionType value = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
            // When the resolved type is not Time, ElapsedTime or RotationSpeed, the attribute
            // default replaces it and its id is stored back, so the next read resolves directly.
            // The fallback is returned without being checked against the list again.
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

    /// <summary>
    /// Values are read from the shared Instance rather than from this object, and reading
    /// Instance.TrendXAxisDimensionType can rewrite the singleton's stored id as a side effect.
    /// </summary>
    public override CorrelationPlotSettings Clone()
    {
        return new CorrelationPlotSettings
        {
            DisplayTrends = Instance.DisplayTrends,
            TrendXAxisDimensionType = Instance.TrendXAxisDimensionType
        };
    }
}
