namespace ch.AlraBex.Lantaria.Client.Plot.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Plot.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string BaselineMode_Deviation {
            get {
                return ResourceManager.GetString("BaselineMode_Deviation", resourceCulture);
            }
        }

        internal static string BaselineMode_Off {
            get {
                return ResourceManager.GetString("BaselineMode_Off", resourceCulture);
            }
        }

        internal static string BaselineMode_Overlaid {
            get {
                return ResourceManager.GetString("BaselineMode_Overlaid", resourceCulture);
            }
        }

        internal static string ColorMode_AlarmLevel {
            get {
                return ResourceManager.GetString("ColorMode_AlarmLevel", resourceCulture);
            }
        }

        internal static string ColorMode_Custom {
            get {
                return ResourceManager.GetString("ColorMode_Custom", resourceCulture);
            }
        }

        internal static string ColorMode_Series {
            get {
                return ResourceManager.GetString("ColorMode_Series", resourceCulture);
            }
        }

        internal static string CurveFormat_Default {
            get {
                return ResourceManager.GetString("CurveFormat_Default", resourceCulture);
            }
        }

        internal static string CurveFormat_OnlyLines {
            get {
                return ResourceManager.GetString("CurveFormat_OnlyLines", resourceCulture);
            }
        }

        internal static string CurveFormat_OnlyPoints {
            get {
                return ResourceManager.GetString("CurveFormat_OnlyPoints", resourceCulture);
            }
        }

        internal static string CurveFormat_PointsAndLines {
            get {
                return ResourceManager.GetString("CurveFormat_PointsAndLines", resourceCulture);
            }
        }

        internal static string DataQualityFilter_ShowAll {
            get {
                return ResourceManager.GetString("DataQualityFilter_ShowAll", resourceCulture);
            }
        }

        internal static string DataQualityFilter_ShowBad {
            get {
                return ResourceManager.GetString("DataQualityFilter_ShowBad", resourceCulture);
            }
        }

        internal static string DataQualityFilter_ShowGood {
            get {
                return ResourceManager.GetString("DataQualityFilter_ShowGood", resourceCulture);
            }
        }

        internal static string DocumentNameNotUniqueError {
            get {
                return ResourceManager.GetString("DocumentNameNotUniqueError", resourceCulture);
            }
        }

        internal static string DocumentType_BarPlot {
            get {
                return ResourceManager.GetString("DocumentType_BarPlot", resourceCulture);
            }
        }

        internal static string DocumentType_BodePlot {
            get {
                return ResourceManager.GetString("DocumentType_BodePlot", resourceCulture);
            }
        }

        internal static string DocumentType_CorbitPlot {
            get {
                return ResourceManager.GetString("DocumentType_CorbitPlot", resourceCulture);
            }
        }

        internal static string DocumentType_CorrelationPlot {
            get {
                return ResourceManager.GetString("DocumentType_CorrelationPlot", resourceCulture);
            }
        }

        internal static string DocumentType_LongWaveformPlot {
            get {
                return ResourceManager.GetString("DocumentType_LongWaveformPlot", resourceCulture);
            }
        }

        internal static string DocumentType_OrbitPlot {
            get {
                return ResourceManager.GetString("DocumentType_OrbitPlot", resourceCulture);
            }
        }

        internal static string DocumentType_PolarPlot {
            get {
                return ResourceManager.GetString("DocumentType_PolarPlot", resourceCulture);
            }
        }

        internal static string DocumentType_PolarWaveformPlot {
            get {
                return ResourceManager.GetString("DocumentType_PolarWaveformPlot", resourceCulture);
            }
        }

        internal static string DocumentType_ShaftCenterlinePlot {
            get {
                return ResourceManager.GetString("DocumentType_ShaftCenterlinePlot", resourceCulture);
            }
        }

        internal static string DocumentType_SpectrogramPlot {
            get {
                return ResourceManager.GetString("DocumentType_SpectrogramPlot", resourceCulture);
            }
        }

        internal static string DocumentType_SpectrumPlot {
            get {
                return ResourceManager.GetString("DocumentType_SpectrumPlot", resourceCulture);
            }
        }

        internal static string DocumentType_SpiderPlot {
            get {
                return ResourceManager.GetString("DocumentType_SpiderPlot", resourceCulture);
            }
        }

        internal static string DocumentType_TablePlot {
            get {
                return ResourceManager.GetString("DocumentType_TablePlot", resourceCulture);
            }
        }

        internal static string DocumentType_TrendPlot {
            get {
                return ResourceManager.GetString("DocumentType_TrendPlot", resourceCulture);
            }
        }

        internal static string DocumentType_WaterfallCascadePlot {
            get {
                return ResourceManager.GetString("DocumentType_WaterfallCascadePlot", resourceCulture);
            }
        }

        internal static string DocumentType_WaveformPlot {
            get {
                return ResourceManager.GetString("DocumentType_WaveformPlot", resourceCulture);
            }
        }

        internal static string Error_InvalidAxisInversionValue {
            get {
                return ResourceManager.GetString("Error_InvalidAxisInversionValue", resourceCulture);
            }
        }

        internal static string ErrorManager_BaselineAndMeasuredDataNotCompatible {
            get {
                return ResourceManager.GetString("ErrorManager_BaselineAndMeasuredDataNotCompatible", resourceCulture);
            }
        }

        internal static string ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible {
            get {
                return ResourceManager.GetString("ErrorManager_BaselineAndMeasuredDataUnitsGroupNotCompatible", resourceCulture);
            }
        }

        internal static string ErrorManager_BaselineDeviationNotSupportedByHydroDataEntities {
            get {
                return ResourceManager.GetString("ErrorManager_BaselineDeviationNotSupportedByHydroDataEntities", resourceCulture);
            }
        }

        internal static string ErrorManager_DurationDimensionNotSupported {
            get {
                return ResourceManager.GetString("ErrorManager_DurationDimensionNotSupported", resourceCulture);
            }
        }

        internal static string ErrorManager_LiveDataNotSupported {
            get {
                return ResourceManager.GetString("ErrorManager_LiveDataNotSupported", resourceCulture);
            }
        }

        internal static string ErrorManager_NoBaselineDefinedToDisplayDeviation {
            get {
                return ResourceManager.GetString("ErrorManager_NoBaselineDefinedToDisplayDeviation", resourceCulture);
            }
        }

        internal static string ErrorManager_NoDataBadQualityFilter {
            get {
                return ResourceManager.GetString("ErrorManager_NoDataBadQualityFilter", resourceCulture);
            }
        }

        internal static string ErrorManager_NoDataGoodQualityFilter {
            get {
                return ResourceManager.GetString("ErrorManager_NoDataGoodQualityFilter", resourceCulture);
            }
        }

        internal static string ErrorManager_NoDataToDisplay {
            get {
                return ResourceManager.GetString("ErrorManager_NoDataToDisplay", resourceCulture);
            }
        }

        internal static string ErrorManager_NoDurationInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_NoDurationInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_NoFrequencyInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_NoFrequencyInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_NoFrequencyInformationAvailable_YAxis {
            get {
                return ResourceManager.GetString("ErrorManager_NoFrequencyInformationAvailable_YAxis", resourceCulture);
            }
        }

        internal static string ErrorManager_NoOrderInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_NoOrderInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_NoOrderInformationAvailable_YAxis {
            get {
                return ResourceManager.GetString("ErrorManager_NoOrderInformationAvailable_YAxis", resourceCulture);
            }
        }

        internal static string ErrorManager_NoPoleInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_NoPoleInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_NoRevolutionsInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_NoRevolutionsInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_NoRevolutionsInformationAvailable_0To8Revolutions {
            get {
                return ResourceManager.GetString("ErrorManager_NoRevolutionsInformationAvailable_0To8Revolutions", resourceCulture);
            }
        }

        internal static string ErrorManager_NoSpeedInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_NoSpeedInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_PolarWaveformNoAngleInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_PolarWaveformNoAngleInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_PolarWaveformNoPoleInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_PolarWaveformNoPoleInformationAvailable", resourceCulture);
            }
        }

        internal static string ErrorManager_RevolutionsDimensionNotSupported {
            get {
                return ResourceManager.GetString("ErrorManager_RevolutionsDimensionNotSupported", resourceCulture);
            }
        }

        internal static string ErrorManager_SpectrogramNeedsMin2Spectra {
            get {
                return ResourceManager.GetString("ErrorManager_SpectrogramNeedsMin2Spectra", resourceCulture);
            }
        }

        internal static string ErrorManager_SpectrumNoAmplitudeInformationAvailable {
            get {
                return ResourceManager.GetString("ErrorManager_SpectrumNoAmplitudeInformationAvailable", resourceCulture);
            }
        }

        internal static string GroupAllError_AxisInvertedDifferent {
            get {
                return ResourceManager.GetString("GroupAllError_AxisInvertedDifferent", resourceCulture);
            }
        }

        internal static string GroupAllError_OrbitProbeLocationDifferent {
            get {
                return ResourceManager.GetString("GroupAllError_OrbitProbeLocationDifferent", resourceCulture);
            }
        }

        internal static string GroupAllError_PolarProbeLocationDifferent {
            get {
                return ResourceManager.GetString("GroupAllError_PolarProbeLocationDifferent", resourceCulture);
            }
        }

        internal static string GroupAllError_RotationDirectionDifferent {
            get {
                return ResourceManager.GetString("GroupAllError_RotationDirectionDifferent", resourceCulture);
            }
        }

        internal static string GroupAllError_TachoLocationDifferent {
            get {
                return ResourceManager.GetString("GroupAllError_TachoLocationDifferent", resourceCulture);
            }
        }

        internal static System.Drawing.Icon Icon_PlotBar {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotBar", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotBode {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotBode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotCorbit {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotCorbit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotCorrelation {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotCorrelation", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotLongWaveform {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotLongWaveform", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotOrbit {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotOrbit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotPolar {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotPolar", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotShaftCenterline {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotShaftCenterline", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotSpectrogram {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotSpectrogram", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotSpectrum {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotSpectrum", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotSpider {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotSpider", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotTable {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotTable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotTrend {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotTrend", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotWaterfallCascade {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotWaterfallCascade", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PlotWaveform {
            get {
                object obj = ResourceManager.GetObject("Icon_PlotWaveform", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon_PolarWaveform {
            get {
                object obj = ResourceManager.GetObject("Icon_PolarWaveform", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string InvalidObjectVersionError {
            get {
                return ResourceManager.GetString("InvalidObjectVersionError", resourceCulture);
            }
        }

        internal static string PlotDataEntitiesLimitationExceptionError {
            get {
                return ResourceManager.GetString("PlotDataEntitiesLimitationExceptionError", resourceCulture);
            }
        }

        internal static string ShaftCenterlinePlotOrigin_Bottom {
            get {
                return ResourceManager.GetString("ShaftCenterlinePlotOrigin_Bottom", resourceCulture);
            }
        }

        internal static string ShaftCenterlinePlotOrigin_Centre {
            get {
                return ResourceManager.GetString("ShaftCenterlinePlotOrigin_Centre", resourceCulture);
            }
        }

        internal static string ShaftCenterlinePlotOrigin_Top {
            get {
                return ResourceManager.GetString("ShaftCenterlinePlotOrigin_Top", resourceCulture);
            }
        }

        internal static string TablePlotDisplayModeDefinition_Auto {
            get {
                return ResourceManager.GetString("TablePlotDisplayModeDefinition_Auto", resourceCulture);
            }
        }

        internal static string TablePlotDisplayModeDefinition_MeasurementAsColumn {
            get {
                return ResourceManager.GetString("TablePlotDisplayModeDefinition_MeasurementAsColumn", resourceCulture);
            }
        }

        internal static string TablePlotDisplayModeDefinition_MeasurementAsRow {
            get {
                return ResourceManager.GetString("TablePlotDisplayModeDefinition_MeasurementAsRow", resourceCulture);
            }
        }
    }
}
