/*
 * Persists shaft centerline plot options on a singleton: trend display, labels, bearing clearance,
 * the origin and the trend X axis. The X axis is kept as a private GUID and resolved by
 * TrendXAxisDimensionType. That property keeps only Time, ElapsedTime or RotationSpeed and
 * otherwise writes the attribute default back. Clone copies the current singleton values into a
 * new object.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class ShaftCenterlinePlotSettings : LantariaSingletonSettingsBase<ShaftCenterlinePlotSettings>
{
    [LantariaSetting("PlotSettings.ShaftCenterline.XAxisDimensionTypeId",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "0F471360-612A-4579-938D-FB45739BA73C")]
    private Guid XAxisDimensionTypeId { get; set; }

    [LantariaSetting("PlotSettings.ShaftCenterline.DisplayTrends",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "false")]
    public bool DisplayTrends { get; set; }
    
    [LantariaSetting("PlotSettings.ShaftCenterline.DisplayLabels",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayLabels { get; set; }
    
    [LantariaSetting("PlotSettings.ShaftCenterline.DisplayBearingClearance",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayBearingClearance { get; set; }
    
    /// <summary>
    /// The default "Bottom" is written as text for the ShaftCenterlinePlotOrigin enum, like the
    /// other non-string defaults in these classes.
    /// </summary>
    [LantariaSetting("PlotSettings.ShaftCenterline.Origin",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "Bottom")]
    public ShaftCenterlinePlotOrigin Origin { get; set; }
    
    public SeriesDimensionType TrendXAxisDimensionType
    {
        get
        {
            SeriesDimensionType value = SeriesDimensionType.GetSeriesDimensionType(this.XAxisDimensionTypeId);
            // GetDefaultSeriesDimensionType throws if the attribute default does not parse as a
            // GUID. Such a default would therefore only surface here, on the first read of a
            // stored id outside the allowed list.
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
    /// The trend X axis is assigned through the public setter, which keeps only the Id of the type
    /// read from Instance.
    /// </summary>
    public override ShaftCenterlinePlotSettings Clone()
    {
        return new ShaftCenterlinePlotSettings
        {
            DisplayTrends = Instance.DisplayTrends,
            DisplayLabels = Instance.DisplayLabels,
            DisplayBearingClearance = Instance.DisplayBearingClearance,
            Origin = Instance.Origin,
            TrendXAxisDimensionType = Instance.TrendXAxisDimensionType
        };
    }
}
