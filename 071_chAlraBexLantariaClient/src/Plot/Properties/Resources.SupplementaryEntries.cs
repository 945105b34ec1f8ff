namespace ch.AlraBex.Lantaria.Client.Plot.Properties {
    public partial class Resources {
        public static string BarItemCaptionSetBaseline {
            get {
                return ResourceManager.GetString("BarItemCaptionSetBaseline", resourceCulture);
            }
        }

        public static string BarItemCaptionSetSlowRoll {
            get {
                return ResourceManager.GetString("BarItemCaptionSetSlowRoll", resourceCulture);
            }
        }

        public static string CLDataGridLegendColumnStateCheckboxIdentifier {
            get {
                return ResourceManager.GetString("CLDataGridLegendColumnStateCheckboxIdentifier", resourceCulture);
            }
        }

        public static string CorbitPlot_UnknownAxisSystemTypeMessage {
            get {
                return ResourceManager.GetString("CorbitPlot_UnknownAxisSystemTypeMessage", resourceCulture);
            }
        }

        public static string CorbitPlot_UnknownAxisTypeException {
            get {
                return ResourceManager.GetString("CorbitPlot_UnknownAxisTypeException", resourceCulture);
            }
        }

        public static string CursorSyncEventArgsTypeNotSupported {
            get {
                return ResourceManager.GetString("CursorSyncEventArgsTypeNotSupported", resourceCulture);
            }
        }

        public static string DataGridLegendColumnStateCheckboxIdentifier {
            get {
                return ResourceManager.GetString("DataGridLegendColumnStateCheckboxIdentifier", resourceCulture);
            }
        }

        public static string DiagnosticsSignatureElementConfigFileImportManager_ElementID {
            get {
                return ResourceManager.GetString("DiagnosticsSignatureElementConfigFileImportManager_ElementID", resourceCulture);
            }
        }

        public static string ExcelExportWriteComplete {
            get {
                return ResourceManager.GetString("ExcelExportWriteComplete", resourceCulture);
            }
        }

        public static string ExcelExportWriteHeaders {
            get {
                return ResourceManager.GetString("ExcelExportWriteHeaders", resourceCulture);
            }
        }

        public static string ExceptionBaselineCannotBeChanged {
            get {
                return ResourceManager.GetString("ExceptionBaselineCannotBeChanged", resourceCulture);
            }
        }

        public static string ExceptionSlowRollCannotBeChanged {
            get {
                return ResourceManager.GetString("ExceptionSlowRollCannotBeChanged", resourceCulture);
            }
        }

        public static string Exception_10067 {
            get {
                return ResourceManager.GetString("Exception_10067", resourceCulture);
            }
        }

        public static string Exception_10071 {
            get {
                return ResourceManager.GetString("Exception_10071", resourceCulture);
            }
        }

        public static string Exception_ColumnNameIsNotSupported {
            get {
                return ResourceManager.GetString("Exception_ColumnNameIsNotSupported", resourceCulture);
            }
        }

        public static string Exception_DataSettingModeIsNotSupported {
            get {
                return ResourceManager.GetString("Exception_DataSettingModeIsNotSupported", resourceCulture);
            }
        }

        public static string Export_IsProcessing {
            get {
                return ResourceManager.GetString("Export_IsProcessing", resourceCulture);
            }
        }

        public static string GeneralPropertiesChanged_Log {
            get {
                return ResourceManager.GetString("GeneralPropertiesChanged_Log", resourceCulture);
            }
        }

        public static string INVALID_CORBIT_SERIES_FOR_CORBIT_LEGEND_ITEM {
            get {
                return ResourceManager.GetString("INVALID_CORBIT_SERIES_FOR_CORBIT_LEGEND_ITEM", resourceCulture);
            }
        }

        public static string INVALID_WAVEFORM_SERIES_FOR_BAR_LEGEND_ITEM {
            get {
                return ResourceManager.GetString("INVALID_WAVEFORM_SERIES_FOR_BAR_LEGEND_ITEM", resourceCulture);
            }
        }

        public static string LabelScaleTypeLinear {
            get {
                return ResourceManager.GetString("LabelScaleTypeLinear", resourceCulture);
            }
        }

        public static string LabelScaleTypeLogarithmic {
            get {
                return ResourceManager.GetString("LabelScaleTypeLogarithmic", resourceCulture);
            }
        }

        public static string MaximumSymbol {
            get {
                return ResourceManager.GetString("MaximumSymbol", resourceCulture);
            }
        }

        public static string MessageErrorOnBaselineSet {
            get {
                return ResourceManager.GetString("MessageErrorOnBaselineSet", resourceCulture);
            }
        }

        public static string MinimumSymbol {
            get {
                return ResourceManager.GetString("MinimumSymbol", resourceCulture);
            }
        }

        public static string PlotDisplayMode_DoesNotExist_Error {
            get {
                return ResourceManager.GetString("PlotDisplayMode_DoesNotExist_Error", resourceCulture);
            }
        }

        public static string PlotDisplayMode_OneSingle_Error {
            get {
                return ResourceManager.GetString("PlotDisplayMode_OneSingle_Error", resourceCulture);
            }
        }

        public static string PlotLegendItem_WrongSeriesSpecified {
            get {
                return ResourceManager.GetString("PlotLegendItem_WrongSeriesSpecified", resourceCulture);
            }
        }

        public static string PlotLegend_DeltaCursorBaseSeparator {
            get {
                return ResourceManager.GetString("PlotLegend_DeltaCursorBaseSeparator", resourceCulture);
            }
        }

        public static string PlotLegend_DeltaCursorPrefix {
            get {
                return ResourceManager.GetString("PlotLegend_DeltaCursorPrefix", resourceCulture);
            }
        }

        public static string PlotLegend_DeltaCursorSuffix {
            get {
                return ResourceManager.GetString("PlotLegend_DeltaCursorSuffix", resourceCulture);
            }
        }

        public static string PlotLegend_DifBaseSuffix {
            get {
                return ResourceManager.GetString("PlotLegend_DifBaseSuffix", resourceCulture);
            }
        }

        public static string PlotLegend_MainCursorPrefix {
            get {
                return ResourceManager.GetString("PlotLegend_MainCursorPrefix", resourceCulture);
            }
        }

        public static string PlotLegend_MainCursorSuffix {
            get {
                return ResourceManager.GetString("PlotLegend_MainCursorSuffix", resourceCulture);
            }
        }

        public static string PlotLegend_PoleNumberFormat {
            get {
                return ResourceManager.GetString("PlotLegend_PoleNumberFormat", resourceCulture);
            }
        }

        public static string PlotLegend_Separator {
            get {
                return ResourceManager.GetString("PlotLegend_Separator", resourceCulture);
            }
        }

        public static string PlotPropertiesGeneralPane_ColumnsOutOfDomain {
            get {
                return ResourceManager.GetString("PlotPropertiesGeneralPane_ColumnsOutOfDomain", resourceCulture);
            }
        }

        public static string PlotPropertiesGeneralPane_Error_FollowingScaleModeNotSupported {
            get {
                return ResourceManager.GetString("PlotPropertiesGeneralPane_Error_FollowingScaleModeNotSupported", resourceCulture);
            }
        }

        public static string PlotPropertiesGeneralPane_Error_ForcedWindowModeNotSupported {
            get {
                return ResourceManager.GetString("PlotPropertiesGeneralPane_Error_ForcedWindowModeNotSupported", resourceCulture);
            }
        }

        public static string PlotPropertiesGeneralPane_Error_UnknownScaleMode {
            get {
                return ResourceManager.GetString("PlotPropertiesGeneralPane_Error_UnknownScaleMode", resourceCulture);
            }
        }

        public static string PlotPropertiesGeneralPane_RowsPerPageOutOfDomain {
            get {
                return ResourceManager.GetString("PlotPropertiesGeneralPane_RowsPerPageOutOfDomain", resourceCulture);
            }
        }

        public static string PlotPropertiesGeneralPane_YAxisMode {
            get {
                return ResourceManager.GetString("PlotPropertiesGeneralPane_YAxisMode", resourceCulture);
            }
        }

        public static string PropertyPageCurveAppearance_Amplitude {
            get {
                return ResourceManager.GetString("PropertyPageCurveAppearance_Amplitude", resourceCulture);
            }
        }

        public static string PropertyPageCurveAppearance_Frequency {
            get {
                return ResourceManager.GetString("PropertyPageCurveAppearance_Frequency", resourceCulture);
            }
        }

        public static string PropertyPageCurveAppearance_Phase {
            get {
                return ResourceManager.GetString("PropertyPageCurveAppearance_Phase", resourceCulture);
            }
        }

        public static string SERIES_NOT_APPLICABLE_FOR_BAR_LEGEND_ITEM {
            get {
                return ResourceManager.GetString("SERIES_NOT_APPLICABLE_FOR_BAR_LEGEND_ITEM", resourceCulture);
            }
        }

        public static string SERIES_NOT_APPLICABLE_FOR_CORBIT_LEGEND_ITEM {
            get {
                return ResourceManager.GetString("SERIES_NOT_APPLICABLE_FOR_CORBIT_LEGEND_ITEM", resourceCulture);
            }
        }

        public static string SpiderPlot_UnsupportedDimensionType {
            get {
                return ResourceManager.GetString("SpiderPlot_UnsupportedDimensionType", resourceCulture);
            }
        }

        public static string StringSetBaselineCaption {
            get {
                return ResourceManager.GetString("StringSetBaselineCaption", resourceCulture);
            }
        }

        public static string THE_AXIS_ITEMS_ARE_NOT_OF_THE_SAME_TYPE {
            get {
                return ResourceManager.GetString("THE_AXIS_ITEMS_ARE_NOT_OF_THE_SAME_TYPE", resourceCulture);
            }
        }

        public static string TablePlot_ClearPlotTaskDescription {
            get {
                return ResourceManager.GetString("TablePlot_ClearPlotTaskDescription", resourceCulture);
            }
        }

        public static string TablePlot_MenuItemDeleteColumn {
            get {
                return ResourceManager.GetString("TablePlot_MenuItemDeleteColumn", resourceCulture);
            }
        }

        public static string TablePlot_MenuItemDeleteRow {
            get {
                return ResourceManager.GetString("TablePlot_MenuItemDeleteRow", resourceCulture);
            }
        }

        public static string TablePlot_MenuItemSetCurrentValuesAsBaselineTaskDescription {
            get {
                return ResourceManager.GetString("TablePlot_MenuItemSetCurrentValuesAsBaselineTaskDescription", resourceCulture);
            }
        }

        public static string TimeSuffix {
            get {
                return ResourceManager.GetString("TimeSuffix", resourceCulture);
            }
        }

        public static string ValueAxisDescriptionTemplate {
            get {
                return ResourceManager.GetString("ValueAxisDescriptionTemplate", resourceCulture);
            }
        }

        public static string CHANGELOG_Message {
            get {
                return ResourceManager.GetString("CHANGELOG_Message", resourceCulture);
            }
        }

        public static string CHANGELOG_SeriesDimensionType {
            get {
                return ResourceManager.GetString("CHANGELOG_SeriesDimensionType", resourceCulture);
            }
        }

        public static string CHANGELOG_TiTle {
            get {
                return ResourceManager.GetString("CHANGELOG_TiTle", resourceCulture);
            }
        }

        public static string EXCEPTION_MESSAGE_SCALEMODE_AUTOMATIC_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("EXCEPTION_MESSAGE_SCALEMODE_AUTOMATIC_NOT_SUPPORTED", resourceCulture);
            }
        }

        public static string EXCEPTION_MESSAGE_SCALEMODE_FULLSCALE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("EXCEPTION_MESSAGE_SCALEMODE_FULLSCALE_NOT_SUPPORTED", resourceCulture);
            }
        }

        public static string EXCEPTION_MESSAGE_UNKNOWN_AXIS_PROPERTY_ITEM_TYPE {
            get {
                return ResourceManager.GetString("EXCEPTION_MESSAGE_UNKNOWN_AXIS_PROPERTY_ITEM_TYPE", resourceCulture);
            }
        }

        public static string EXCEPTION_MESSAGE_UNKNOWN_VALUEMODE {
            get {
                return ResourceManager.GetString("EXCEPTION_MESSAGE_UNKNOWN_VALUEMODE", resourceCulture);
            }
        }

        public static string FactoryNotApplicable {
            get {
                return ResourceManager.GetString("FactoryNotApplicable", resourceCulture);
            }
        }

        public static string GeneralSettingsApplySRC {
            get {
                return ResourceManager.GetString("GeneralSettingsApplySRC", resourceCulture);
            }
        }

        public static string GeneralSettingsShowTrends {
            get {
                return ResourceManager.GetString("GeneralSettingsShowTrends", resourceCulture);
            }
        }

        public static string InvalidBarSeries {
            get {
                return ResourceManager.GetString("InvalidBarSeries", resourceCulture);
            }
        }

        public static string InvalidCorrelationDualChannelSeries {
            get {
                return ResourceManager.GetString("InvalidCorrelationDualChannelSeries", resourceCulture);
            }
        }

        public static string InvalidWaveformSeries {
            get {
                return ResourceManager.GetString("InvalidWaveformSeries", resourceCulture);
            }
        }

        public static string LoggingColumnColonColumnNameContractFormat {
            get {
                return ResourceManager.GetString("LoggingColumnColonColumnNameContractFormat", resourceCulture);
            }
        }

        public static string LoggingEmptyString {
            get {
                return ResourceManager.GetString("LoggingEmptyString", resourceCulture);
            }
        }

        public static string MainCursorIndicator {
            get {
                return ResourceManager.GetString("MainCursorIndicator", resourceCulture);
            }
        }

        public static string ModuleNamePlot {
            get {
                return ResourceManager.GetString("ModuleNamePlot", resourceCulture);
            }
        }

        public static string MsgDataExportInvalidReferencePointContractFormat {
            get {
                return ResourceManager.GetString("MsgDataExportInvalidReferencePointContractFormat", resourceCulture);
            }
        }

        public static string MsgExcelExportSeriesHasWrongTypeContractFormat {
            get {
                return ResourceManager.GetString("MsgExcelExportSeriesHasWrongTypeContractFormat", resourceCulture);
            }
        }

        public static string MsgExcelExportSeriesIsNullContractFormat {
            get {
                return ResourceManager.GetString("MsgExcelExportSeriesIsNullContractFormat", resourceCulture);
            }
        }

        public static string MsgExcelExportUnexpectedDimensionTypeContractFormat {
            get {
                return ResourceManager.GetString("MsgExcelExportUnexpectedDimensionTypeContractFormat", resourceCulture);
            }
        }

        public static string MsgExcelExportUnexpectedSeriesType {
            get {
                return ResourceManager.GetString("MsgExcelExportUnexpectedSeriesType", resourceCulture);
            }
        }

        public static string PlotLegend_ApproxAbbreviation {
            get {
                return ResourceManager.GetString("PlotLegend_ApproxAbbreviation", resourceCulture);
            }
        }

        public static string RectifierTextContractFormat {
            get {
                return ResourceManager.GetString("RectifierTextContractFormat", resourceCulture);
            }
        }

        public static string TimestampColumnHeaderContractFormat {
            get {
                return ResourceManager.GetString("TimestampColumnHeaderContractFormat", resourceCulture);
            }
        }

        public static string TimestampOffsetContractFormat {
            get {
                return ResourceManager.GetString("TimestampOffsetContractFormat", resourceCulture);
            }
        }

        public static string UnsupportedEnumType {
            get {
                return ResourceManager.GetString("UnsupportedEnumType", resourceCulture);
            }
        }

        public static string AxisIdentifierNotSupportedExceptionMessage {
            get {
                return ResourceManager.GetString("AxisIdentifierNotSupportedExceptionMessage", resourceCulture);
            }
        }

        public static string ChartControlNotSupported {
            get {
                return ResourceManager.GetString("ChartControlNotSupported", resourceCulture);
            }
        }

        public static string ID_Parameter {
            get {
                return ResourceManager.GetString("ID_Parameter", resourceCulture);
            }
        }

        public static string OrbitChartProbeOrientationsInvalid {
            get {
                return ResourceManager.GetString("OrbitChartProbeOrientationsInvalid", resourceCulture);
            }
        }

        public static string OrbitChartSeriesTypeUnsupported {
            get {
                return ResourceManager.GetString("OrbitChartSeriesTypeUnsupported", resourceCulture);
            }
        }

        public static string WaveformPlotViewModel_GlobalTimeRangeAdditionalInformation_Waveform_start_at_ {
            get {
                return ResourceManager.GetString("WaveformPlotViewModel_GlobalTimeRangeAdditionalInformation_Waveform_start_at_", resourceCulture);
            }
        }

        public static string ViewExportType_Unknown {
            get {
                return ResourceManager.GetString("ViewExportType_Unknown", resourceCulture);
            }
        }

        public static string ViewExportType_Image {
            get {
                return ResourceManager.GetString("ViewExportType_Image", resourceCulture);
            }
        }

        public static string ViewExportType_Data {
            get {
                return ResourceManager.GetString("ViewExportType_Data", resourceCulture);
            }
        }

        public static string ViewExportType_ImageAndData {
            get {
                return ResourceManager.GetString("ViewExportType_ImageAndData", resourceCulture);
            }
        }

        public static string LegendAttachCursorTooltip {
            get {
                return ResourceManager.GetString("LegendAttachCursorTooltip", resourceCulture);
            }
        }

        public static string StringCommonPlotSettings {
            get {
                return ResourceManager.GetString("StringCommonPlotSettings", resourceCulture);
            }
        }

        public static string InvalidAxisSystemElement {
            get {
                return ResourceManager.GetString("InvalidAxisSystemElement", resourceCulture);
            }
        }
    }
}
