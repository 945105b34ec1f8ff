using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

/// <summary>
/// Layout and display options for all plots, stored per machine. OrbitPlotSettings reads these
/// through SettingsBase.
/// </summary>
public class GeneralPlotSettings : LantariaSingletonSettingsBase<GeneralPlotSettings>
{
    [LantariaSetting(PropertyName = "PlotSettings.General.SynchronizeZoom",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "true")]
    public bool SynchronizeZoom { get; set; }

    [LantariaSetting(PropertyName = "PlotSettings.General.SynchronizeCursor",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "true")]
    public bool SynchronizeCursor { get; set; }
    
    /// <summary>
    /// The default string must match a PlotDisplayMode member name. Otherwise loading the default
    /// cannot yield a valid value.
    /// </summary>
    [LantariaSetting(PropertyName = "PlotSettings.General.PlotDisplayMode",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "Overlaid")]
    public PlotDisplayMode LayoutDisplayMode { get; set; }
    
    /// <summary>
    /// Stored without range checks. Callers that use this and LayoutColumnCount for page layout
    /// must cope with zero or negative values read from storage.
    /// </summary>
    [LantariaSetting(PropertyName = "PlotSettings.General.LayoutRowsPerPage",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "1")]
    public int LayoutRowsPerPage { get; set; }

    [LantariaSetting(PropertyName = "PlotSettings.General.LayoutColumnCount",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "1")]
    public int LayoutColumnCount { get; set; }

    /// <summary>
    /// The default names a YAxisMode member, so renaming that member changes how the stored default
    /// is read.
    /// </summary>
    [LantariaSetting(PropertyName = "PlotSettings.General.LayoutAxisMode",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "GroupedByPhysicalQuantity")]
    public YAxisMode LayoutYAxisMode { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.SlowRollCompensation",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "false")]
    public bool ApplySlowRollCompensation { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.ShowPoints",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "true")]
    public bool DisplayPoints { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.ShowAlarmLimits",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "true")]
    public bool DisplayAlarmLimits { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.ZeroGap",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "false")]
    public bool DisplayZeroGap { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.LegendVisible",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "true")]
    public bool DisplayLegend { get; set; }

    [LantariaSetting(PropertyName = "PlotSettings.General.ShowMainCursor",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "true")]
    public bool DisplayMainCursor { get; set; }

    [LantariaSetting(PropertyName = "PlotSettings.General.BaselineMode",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "Off")]
    public BaselineMode BaselineMode { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.DataQualityFilter",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "ShowAll")]
    public DataQualityFilter DataQualityFilter { get; set; }
    
    [LantariaSetting(PropertyName = "PlotSettings.General.QuantityAsFdr",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine,
        DefaultValue = "false")]
    public bool QuantityAsFdr { get; set; }

    [LantariaSetting(PropertyName = "PlotSettings.General.AxisRangeScaleMode",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine,
        DefaultValue = "Auto")]
    public ScaleMode AxisRangeScaleMode { get; set; }
    
    /// <summary>
    /// The default names a Rectifier member. Keep the two in step when renaming.
    /// </summary>
    [LantariaSetting(PropertyName = "PlotSettings.General.PhaseRectifier",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "PhaseCosLagAllPositive")]
    public Rectifier PhaseRectifier { get; set; }
    
    /// <summary>
    /// The empty default leaves how an empty value becomes a ReferenceLevelsSettings to the
    /// settings loader.
    /// </summary>
    [LantariaSetting(PropertyName = "PlotSettings.General.ReferenceLevels",
        UserScope = LantariaSettingUserScope.Machine, ApplicationScope = LantariaSettingApplicationScope.Machine, 
        DefaultValue = "")]
    public ReferenceLevelsSettings ReferenceLevels { get; set; }

    /// <summary>
    /// Every value is read from the singleton Instance, not from this object. ReferenceLevels is
    /// assigned by reference, so the clone and Instance share one ReferenceLevelsSettings object.
    /// </summary>
    public override GeneralPlotSettings Clone()
    {
        return new GeneralPlotSettings
        {
            AxisRangeScaleMode = Instance.AxisRangeScaleMode,
            BaselineMode = Instance.BaselineMode,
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
