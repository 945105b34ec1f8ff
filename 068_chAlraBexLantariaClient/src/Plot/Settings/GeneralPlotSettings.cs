/*
 * Holds the plot options shared across plot types on a singleton. Each property maps to a
 * persisted setting through a LantariaSetting attribute that carries a key, a user scope, an
 * application scope and a default written as a string. OrbitPlotSettings reaches this singleton
 * through its SettingsBase property. Clone produces a separate object filled from the current
 * singleton values.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public class GeneralPlotSettings : LantariaSingletonSettingsBase<GeneralPlotSettings>
{
    /// <summary>
    /// Every setting here uses the AllUsers and AllApplications scopes. The last attribute argument
    /// is the default in text form, even for the enum and int properties below.
    /// </summary>
    [LantariaSetting("PlotSettings.General.SynchronizeZoom",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool SynchronizeZoom { get; set; }

    [LantariaSetting("PlotSettings.General.SynchronizeCursor",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool SynchronizeCursor { get; set; }
    
    /// <summary>
    /// The key ends in PlotDisplayMode while the property is named LayoutDisplayMode. Several other
    /// keys here also differ from their property names, such as ShowPoints, ZeroGap, LegendVisible,
    /// ShowMainCursor and LayoutAxisMode, so trace a stored value by its key string rather than by
    /// the property name.
    /// </summary>
    [LantariaSetting("PlotSettings.General.PlotDisplayMode",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "Overlaid")]
    public PlotDisplayMode LayoutDisplayMode { get; set; }
    
    /// <summary>
    /// Rows per page and column count both default to "1", so an unchanged layout has one row and
    /// one column.
    /// </summary>
    [LantariaSetting("PlotSettings.General.LayoutRowsPerPage",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "1")]
    public int LayoutRowsPerPage { get; set; }

    [LantariaSetting("PlotSettings.General.LayoutColumnCount",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "1")]
    public int LayoutColumnCount { get; set; }

    [LantariaSetting("PlotSettings.General.LayoutAxisMode",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "GroupedByPhysicalQuantity")]
    public YAxisMode LayoutYAxisMode { get; set; }
    
    [LantariaSetting("PlotSettings.General.SlowRollCompensation",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "false")]
    public bool ApplySlowRollCompensation { get; set; }
    
    [LantariaSetting("PlotSettings.General.ShowPoints",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayPoints { get; set; }
    
    [LantariaSetting("PlotSettings.General.ShowAlarmLimits",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayAlarmLimits { get; set; }
    
    [LantariaSetting("PlotSettings.General.ZeroGap",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "false")]
    public bool DisplayZeroGap { get; set; }
    
    [LantariaSetting("PlotSettings.General.LegendVisible",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayLegend { get; set; }

    [LantariaSetting("PlotSettings.General.ShowMainCursor",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "true")]
    public bool DisplayMainCursor { get; set; }

    [LantariaSetting("PlotSettings.General.BaselineMode",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "Off")]
    public BaselineMode BaselineMode { get; set; }
    
    [LantariaSetting("PlotSettings.General.DataQualityFilter",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "ShowAll")]
    public DataQualityFilter DataQualityFilter { get; set; }
    
    [LantariaSetting("PlotSettings.General.QuantityAsFdr",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "false")]
    public bool QuantityAsFdr { get; set; }

    /// <summary>
    /// This general default of "Auto" is a separate setting from
    /// OrbitPlotSettings.AxisRangeScaleMode, which has its own key and the default
    /// "EightRevolutions".
    /// </summary>
    [LantariaSetting("PlotSettings.General.AxisRangeScaleMode",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications,
        "Auto")]
    public ScaleMode AxisRangeScaleMode { get; set; }
    
    [LantariaSetting("PlotSettings.General.PhaseRectifier",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "PhaseCosLagAllPositive")]
    public Rectifier PhaseRectifier { get; set; }
    
    [LantariaSetting("PlotSettings.General.ReferenceLevels",
        LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, 
        "")]
    public ReferenceLevelsSettings ReferenceLevels { get; set; }

    /// <summary>
    /// Copies all eighteen setting properties, reading each from the shared Instance rather than
    /// from this object, so the result reflects the singleton whichever object Clone is called on.
    /// A property added above must also be added here, or the copy will hold whatever a new object
    /// starts with.
    /// </summary>
    public override GeneralPlotSettings Clone()
    {
        return new GeneralPlotSettings
        {
            AxisRangeScaleMode = Instance.AxisRangeScaleMode,
            BaselineMode = Instance.BaselineMode,
            DataQualityFilter = Instance.DataQualityFilter,
            DisplayAlarmLimits = Instance.DisplayAlarmLimits,
            DisplayLegend = Instance.DisplayLegend,
            DisplayMainCursor = Instance.DisplayMainCursor,
            DisplayPoints = Instance.DisplayPoints,
            ApplySlowRollCompensation = Instance.ApplySlowRollCompensation,
            DisplayZeroGap = Instance.DisplayZeroGap,
            LayoutColumnCount = Instance.LayoutColumnCount,
            LayoutDisplayMode = Instance.LayoutDisplayMode,
            SynchronizeCursor = Instance.SynchronizeCursor,
            SynchronizeZoom = Instance.SynchronizeZoom,
            LayoutRowsPerPage = Instance.LayoutRowsPerPage,
            LayoutYAxisMode = Instance.LayoutYAxisMode,
            PhaseRectifier = Instance.PhaseRectifier,
            QuantityAsFdr = Instance.QuantityAsFdr,
            ReferenceLevels = Instance.ReferenceLevels
        };
    }
}
