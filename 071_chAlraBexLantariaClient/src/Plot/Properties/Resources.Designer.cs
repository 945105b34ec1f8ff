namespace ch.AlraBex.Lantaria.Client.Plot.Properties {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringTable.Get(92831), typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static global::System.Drawing.Bitmap _1x1 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92840), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _1x2 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92839), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _1x3 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92834), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _1x4 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92889), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _2x1 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92884), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _2x2 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92883), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _2x3 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92878), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _3x1 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92869), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _3x2 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92864), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _3x3 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92927), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _4x1 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92922), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap _4x4 {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92913), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string AlarmLimitsToolTipLine {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92908), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap arrow_next {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92949), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap arrow_previous {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92942), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string AxisTitleFSD {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92991), resourceCulture);
            }
        }
        
        public static string BarButtonItemLegend_HideLegend {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92978), resourceCulture);
            }
        }
        
        public static string BarButtonItemLegend_ShowLegend {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93047), resourceCulture);
            }
        }
        
        public static string BarPlot_LegendNameColumnCaption {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93068), resourceCulture);
            }
        }
        
        public static string BmpFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93146), resourceCulture);
            }
        }
        
        public static string CCW {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93128), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap CCW_HighResolution {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(93167), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap CCW_Image {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92184), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Clear {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92178), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ColumnCaptionRectifier {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92168), resourceCulture);
            }
        }
        
        public static string ColumnCaptionUnit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92245), resourceCulture);
            }
        }
        
        public static string CommonPlotSettingsLink {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92231), resourceCulture);
            }
        }
        
        public static string Csv_ExportProgress {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92268), resourceCulture);
            }
        }
        
        public static string Csv_ExportType {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92313), resourceCulture);
            }
        }
        
        public static string CsvFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92302), resourceCulture);
            }
        }
        
        public static string CsvSeparatorChar_Comma {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92328), resourceCulture);
            }
        }
        
        public static string CsvSeparatorChar_Custom {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92369), resourceCulture);
            }
        }
        
        public static string CsvSeparatorChar_Point {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92409), resourceCulture);
            }
        }
        
        public static string CsvSeparatorChar_Semicolon {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92390), resourceCulture);
            }
        }
        
        public static string CsvSeparatorChar_Tab {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92427), resourceCulture);
            }
        }
        
        public static string CW {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92463), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap CW_HighResolution {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92456), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap CW_Image {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92506), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DateTimeKind_LocalTime {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92493), resourceCulture);
            }
        }
        
        public static string DateTimeKind_UTC {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92538), resourceCulture);
            }
        }
        
        public static string Decibel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92595), resourceCulture);
            }
        }
        
        public static string DecimationInfo_PartialLoading {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92630), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap DeleteColumns {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92660), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeleteHS {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(92650), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeleteRows {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(93725), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap DeleteTable {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(93718), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string DimensionUnavailable {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93744), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap DualDataCursor {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(93791), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Error_Server_Disconnected {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93765), resourceCulture);
            }
        }
        
        public static string ErrorPlotPropertiesApply {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93807), resourceCulture);
            }
        }
        
        public static string Excel_ExportProgress {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93846), resourceCulture);
            }
        }
        
        public static string Excel_ExportType {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93885), resourceCulture);
            }
        }
        
        public static string ExcelExportHeaderTextPath {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93907), resourceCulture);
            }
        }
        
        public static string ExcelExportHeaderTextSeries {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93927), resourceCulture);
            }
        }
        
        public static string ExcelExportTimestampHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93987), resourceCulture);
            }
        }
        
        public static string ExcelExportWarningLimitReached {
            get {
                return ResourceManager.GetString(global::StringTable.Get(94058), resourceCulture);
            }
        }
        
        public static string ExcelFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93192), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_DataTable_FrequencyColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93240), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_DataTable_LineColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93297), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_DataTable_PointColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93347), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_DataTable_RotationSpeedColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93461), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_DataTable_SampleColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93473), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_DataTable_TimestampColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(93556), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_FromColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90934), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_LocationColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90996), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_MachineReferenceDirectionColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91054), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_PathColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90126), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_PeakHoldFromColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90205), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_RotationDirectionColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90216), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90416), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_SeriesColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90487), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_TimestampColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90542), resourceCulture);
            }
        }
        
        public static string ExcelPlotExport_SeriesTable_ToColumnHeader {
            get {
                return ResourceManager.GetString(global::StringTable.Get(90616), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Export {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(91703), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Export_Cancel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91728), resourceCulture);
            }
        }
        
        public static string Export_TaskName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91761), resourceCulture);
            }
        }
        
        public static string ExportDataEntityNotSupported {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91910), resourceCulture);
            }
        }
        
        public static string ExportFailure {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91990), resourceCulture);
            }
        }
        
        public static string ExportImageHeightPropertyError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91972), resourceCulture);
            }
        }
        
        public static string ExportImageQualityPropertyErrorMaxValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92005), resourceCulture);
            }
        }
        
        public static string ExportImageQualityPropertyErrorMinValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92093), resourceCulture);
            }
        }
        
        public static string ExportImageWidthPropertyError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92117), resourceCulture);
            }
        }
        
        public static string ExportTask_Canceled {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92155), resourceCulture);
            }
        }
        
        public static string ExportTask_Completed {
            get {
                return ResourceManager.GetString(global::StringTable.Get(92135), resourceCulture);
            }
        }
        
        public static string ExportTask_Error {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91154), resourceCulture);
            }
        }
        
        public static string ExportToCsvCustomSeparatorError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91197), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Eye {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(91229), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Filter {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(91225), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string GifFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91222), resourceCulture);
            }
        }
        
        public static string HalfPi {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91204), resourceCulture);
            }
        }
        
        public static string HalfPiNegative {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91261), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(91250), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string InfinitySymbol {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91291), resourceCulture);
            }
        }
        
        public static string InvalidTimeRange {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91387), resourceCulture);
            }
        }
        
        public static string JpgFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91431), resourceCulture);
            }
        }
        
        public static string Legend {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91500), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionAmplDiff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91531), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionAngleDiff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(91567), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionAttAngle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(97907), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionBandwidth {
            get {
                return ResourceManager.GetString(global::StringTable.Get(97943), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionEccRatio {
            get {
                return ResourceManager.GetString(global::StringTable.Get(97978), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionLines {
            get {
                return ResourceManager.GetString(global::StringTable.Get(98014), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionPhaseDiff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(97985), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionResolution {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84509), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionSamples {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84512), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionSlowRoll {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84669), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84641), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionWindow {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84680), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionXDiff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84722), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionXGap {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84757), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionYDiff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84797), resourceCulture);
            }
        }
        
        public static string LegendColumnCaptionYGap {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84821), resourceCulture);
            }
        }
        
        public static string LegendColumnReferenceLevel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84916), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap LegendHS {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(84948), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LegendSeparator {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84980), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap LinkClosed {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(84964), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap LinkOpen {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(83976), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MachineryChart_StateToolTip {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84017), resourceCulture);
            }
        }
        
        public static string OrbitHorizontalAxisTitlePrefix {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84036), resourceCulture);
            }
        }
        
        public static string OrbitPlot_PlotPropertiesGeneralPane_YAxisTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84114), resourceCulture);
            }
        }
        
        public static string OrbitVerticalAxisTitlePrefix {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84175), resourceCulture);
            }
        }
        
        public static string OrbitXWaveformYAxisTitleFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84250), resourceCulture);
            }
        }
        
        public static string OrbitYWaveformYAxisTitleFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84259), resourceCulture);
            }
        }
        
        public static string PaneTitleFSD {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84328), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap panning {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(84355), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string PercentageSign {
            get {
                return ResourceManager.GetString(global::StringTable.Get(84385), resourceCulture);
            }
        }
        
        public static string PerformanceLoadToHighMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(85437), resourceCulture);
            }
        }
        
        public static string Pi {
            get {
                return ResourceManager.GetString(global::StringTable.Get(83008), resourceCulture);
            }
        }
        
        public static string PiNegative {
            get {
                return ResourceManager.GetString(global::StringTable.Get(88208), resourceCulture);
            }
        }
        
        public static string PlotExport_CancelDialogMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(88284), resourceCulture);
            }
        }
        
        public static string PlotExport_CancelDialogTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(88317), resourceCulture);
            }
        }
        
        public static string PlotLayoutNavigationPage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(89594), resourceCulture);
            }
        }
        
        public static string PlotLegend_Decibel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86534), resourceCulture);
            }
        }
        
        public static string PlotLegend_DecimationInfoText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86618), resourceCulture);
            }
        }
        
        public static string PlotLegend_DecimationInfoText_Partial {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86633), resourceCulture);
            }
        }
        
        public static string PlotLegend_DecimationText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86703), resourceCulture);
            }
        }
        
        public static string PlotLegend_NoData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86984), resourceCulture);
            }
        }
        
        public static string PlotLegend_NoDataMainCursor {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86101), resourceCulture);
            }
        }
        
        public static string PlotLegend_NotAvailable {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86123), resourceCulture);
            }
        }
        
        public static string PlotLegend_PeakHoldStart {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86206), resourceCulture);
            }
        }
        
        public static string PlotProperties_ConfigurationReloadedMsg {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86220), resourceCulture);
            }
        }
        
        public static string PlotProperties_ConfigurationReloadedTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86292), resourceCulture);
            }
        }
        
        public static string PlotProperties_Dimensions_NotSelected {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86305), resourceCulture);
            }
        }
        
        public static string PlotProperties_Error_InvalidMaxValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86378), resourceCulture);
            }
        }
        
        public static string PlotProperties_Error_InvalidMinValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86439), resourceCulture);
            }
        }
        
        public static string PlotPropertiesColumnComboBoxItemFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(86521), resourceCulture);
            }
        }
        
        public static string PlotPropertiesColumnsComboBoxItemFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87561), resourceCulture);
            }
        }
        
        public static string PlotPropertiesDecibelsValuePaneHelpMessage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87632), resourceCulture);
            }
        }
        
        public static string PlotPropertiesDefaultUnit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87693), resourceCulture);
            }
        }
        
        public static string PlotPropertiesDialogTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87714), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_Error_InvalidMainTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87805), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_Error_InvalidMaxTimeValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87870), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_Error_InvalidMinTimeValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87878), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_Error_MaxValueSmallerThanMinValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87992), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_Error_MinValueBiggerThanMaxValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(88036), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_PerBar {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87081), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_PerMeasurement {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87112), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_PointsAutomaticallyRemoved {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87139), resourceCulture);
            }
        }
        
        public static string PlotPropertiesGeneralPane_Title {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87214), resourceCulture);
            }
        }
        
        public static string PlotPropertiesPhysicalQuantityPane_Error_InvalidNumberOfDisplayedDecimals {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87246), resourceCulture);
            }
        }
        
        public static string PlotPropertiesRectifierNoConversion {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87296), resourceCulture);
            }
        }
        
        public static string PlotPropertiesRowComboBoxItemFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87388), resourceCulture);
            }
        }
        
        public static string PlotPropertiesRowsComboBoxItemFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87416), resourceCulture);
            }
        }
        
        public static string PlotPropertiesSeparatorFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87447), resourceCulture);
            }
        }
        
        public static string PlotPropertiesSeparatorScale {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87477), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxesOrbit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(87537), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisAngular {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76314), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisCartesianX {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76341), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisCartesianY {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76503), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisCartesianZ {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76535), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisOrbitWaveformCartesianX {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76567), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisPolarTrendCartesianX {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76586), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabAxisRadial {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76668), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabColorScale {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76640), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabCorrelationTrendsXAxis {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76676), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabShaftCenterlineGapAxes {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76764), resourceCulture);
            }
        }
        
        public static string PlotPropertiesTabShaftCenterlineTrendXAxis {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76788), resourceCulture);
            }
        }
        
        public static string PlotPropertiesValueAxisDisplayScaleAndDecibelModePane_ReferenceLevelError {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75785), resourceCulture);
            }
        }
        
        public static string PlotPropertiesWaveformXAxisRangePane_RevolutionsToolTip {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75901), resourceCulture);
            }
        }
        
        public static string PlotSettings_Spectrogram_Acceleration {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75911), resourceCulture);
            }
        }
        
        public static string PlotSettings_Spectrogram_Displacement {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75997), resourceCulture);
            }
        }
        
        public static string PlotSettings_Spectrogram_Velocity {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76027), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayNextOrbit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76053), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayNextSpectrum {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76125), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayNextValues {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76142), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayNextWaveform {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76162), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayPreviousOrbit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76240), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayPreviousSpectrum {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76257), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayPreviousValues {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77348), resourceCulture);
            }
        }
        
        public static string PlotTimeNavigationControl_DisplayPreviousWaveform {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77611), resourceCulture);
            }
        }
        
        public static string PngFileFilter {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77685), resourceCulture);
            }
        }
        
        public static string PolarYAxisTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77675), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap print {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(77723), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap print_preview {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(77713), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap PropertiesHS {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(76968), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap QualityBad {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(77023), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap QualityGood {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(77008), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string QualityToolTip_OutOfRange {
            get {
                return ResourceManager.GetString(global::StringTable.Get(76996), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap QualityUncertain {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(77061), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string QuantityFSD {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77142), resourceCulture);
            }
        }
        
        public static string ShaftCenterline_PlotPropertiesGeneralPane_YAxisTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74627), resourceCulture);
            }
        }
        
        public static string ShaftCenterlineHorizontalAxisTitlePrefix {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74002), resourceCulture);
            }
        }
        
        public static string ShaftCenterlineHorizontalGapAxisTitleFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74021), resourceCulture);
            }
        }
        
        public static string ShaftCenterLinePlotGeneralProperties_BearingClearance_ToolTip {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74105), resourceCulture);
            }
        }
        
        public static string ShaftCenterLinePlotGeneralProperties_Origin_ToolTip {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74175), resourceCulture);
            }
        }
        
        public static string ShaftCenterlineVerticalAxisTitlePrefix {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74187), resourceCulture);
            }
        }
        
        public static string ShaftCenterlineVerticalGapAxisTitleFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74208), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap SingleDataCursor {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(75322), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SpectrogramPlot_PlotPropertiesGeneralPane_YAxisTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75301), resourceCulture);
            }
        }
        
        public static string SpiderPlot_LegendNameColumnCaption {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75376), resourceCulture);
            }
        }
        
        public static string SummaryBar_DecimationInfoText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75405), resourceCulture);
            }
        }
        
        public static string SummaryBar_DecimationInfoText_Partial {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75443), resourceCulture);
            }
        }
        
        public static string SummaryBar_DecimationItemsText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75465), resourceCulture);
            }
        }
        
        public static string SummaryBar_DecimationItemsText_LongWFPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75502), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap sync_cursor {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(75520), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap sync_zoom {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(75572), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TablePlot_HideColumn {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75566), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemAddToNewPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75605), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemAddToPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75642), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemClearPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75678), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemPlotCopyImage {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75650), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemPlotExport {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75682), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemPlotProperties {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75713), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemReplaceInPlot {
            get {
                return ResourceManager.GetString(global::StringTable.Get(75744), resourceCulture);
            }
        }
        
        public static string TablePlot_MenuItemSetCurrentValuesAsBaseline {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74752), resourceCulture);
            }
        }
        
        public static string TablePlot_NotApplicableValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(74839), resourceCulture);
            }
        }
        
        public static string TablePlotExporter_BaselineOff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(80033), resourceCulture);
            }
        }
        
        public static string TablePlotExporter_BaselineOn {
            get {
                return ResourceManager.GetString(global::StringTable.Get(80071), resourceCulture);
            }
        }
        
        public static string TablePlotExporter_CompensationOff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(80098), resourceCulture);
            }
        }
        
        public static string TablePlotExporter_CompensationOn {
            get {
                return ResourceManager.GetString(global::StringTable.Get(80193), resourceCulture);
            }
        }
        
        public static string TablePlotExporter_ZeroGapOff {
            get {
                return ResourceManager.GetString(global::StringTable.Get(80224), resourceCulture);
            }
        }
        
        public static string TablePlotExporter_ZeroGapOn {
            get {
                return ResourceManager.GetString(global::StringTable.Get(81598), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnAmplitude {
            get {
                return ResourceManager.GetString(global::StringTable.Get(80933), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnChannels {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78492), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnFrequency {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78467), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnHorizontalGap {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78583), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnMeasurements {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78639), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnPhase {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78670), resourceCulture);
            }
        }
        
        public static string TablePlotView_ColumnVerticalGap {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78704), resourceCulture);
            }
        }
        
        public static string ThreeHalfPi {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78736), resourceCulture);
            }
        }
        
        public static string TimeAxisLabel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78724), resourceCulture);
            }
        }
        
        public static string TimeRangeFormat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78808), resourceCulture);
            }
        }
        
        public static string TimeRangeUserControl_OnGoing {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78792), resourceCulture);
            }
        }
        
        public static string TrendPlot_ElapsedTimeDimensionName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(78831), resourceCulture);
            }
        }
        
        public static string TrendPlot_RotationSpeedDimensionName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77832), resourceCulture);
            }
        }
        
        public static string TrendPlot_TimeDimensionName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(77949), resourceCulture);
            }
        }
        
        public static string ViewExport_Cancel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79406), resourceCulture);
            }
        }
        
        public static string ViewExport_Data {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79448), resourceCulture);
            }
        }
        
        public static string ViewExport_ExportPathMandatory {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79432), resourceCulture);
            }
        }
        
        public static string ViewExport_Image {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79465), resourceCulture);
            }
        }
        
        public static string ViewExport_ImageAndData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79512), resourceCulture);
            }
        }
        
        public static string ViewExport_InvalidFileName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79488), resourceCulture);
            }
        }
        
        public static string ViewExport_Unknown {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79525), resourceCulture);
            }
        }
        
        public static string ViexExport_ExistingFilesText {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79574), resourceCulture);
            }
        }
        
        public static string ViexExport_ExistingFilesTitle {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79605), resourceCulture);
            }
        }
        
        public static string VS {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79643), resourceCulture);
            }
        }
        
        public static string Wave_ExportProgress {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79636), resourceCulture);
            }
        }
        
        public static string Wave_ExportType {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79616), resourceCulture);
            }
        }
        
        public static string XCorrelationSeries_XMeasurement {
            get {
                return ResourceManager.GetString(global::StringTable.Get(79664), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap zoom_frame {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(79696), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap zoom_horizontal {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(79685), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap zoom_vertical {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(79733), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap zoom_x {
            get {
                object obj = ResourceManager.GetObject(global::StringTable.Get(79752), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
