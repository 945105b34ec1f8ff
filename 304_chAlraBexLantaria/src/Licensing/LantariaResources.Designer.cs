namespace ch.AlraBex.Lantaria.Licensing {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LantariaResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LantariaResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(EncryptedStrings.Get(59292), typeof(LantariaResources).Assembly);
                    resourceMan = temp;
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
        
        internal static string BandInterpolatedPeakRectifier {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59214), resourceCulture);
            }
        }
        
        internal static string BarChartPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59168), resourceCulture);
            }
        }
        
        internal static string BarGraph {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59189), resourceCulture);
            }
        }
        
        internal static string BodePlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59194), resourceCulture);
            }
        }
        
        internal static string CascadePlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59705), resourceCulture);
            }
        }
        
        internal static string CombustionMonitoring {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59638), resourceCulture);
            }
        }
        
        internal static string CorbitPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59604), resourceCulture);
            }
        }
        
        internal static string CorrelationPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59611), resourceCulture);
            }
        }
        
        internal static string DataDbRead {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59563), resourceCulture);
            }
        }
        
        internal static string DataDbWrite {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(59582), resourceCulture);
            }
        }
        
        internal static string DataLive {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60800), resourceCulture);
            }
        }
        
        internal static string Demo {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60809), resourceCulture);
            }
        }
        
        internal static string DiagnosticRuleBox {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60818), resourceCulture);
            }
        }
        
        internal static string DirectData {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60768), resourceCulture);
            }
        }
        
        internal static string DisplayHistoricalData {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60791), resourceCulture);
            }
        }
        
        internal static string DisplayLiveData {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60714), resourceCulture);
            }
        }
        
        internal static string DynamicData {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60675), resourceCulture);
            }
        }
        
        internal static string DynamicDataDbRead {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60656), resourceCulture);
            }
        }
        
        internal static string DynamicDataDbWrite {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60622), resourceCulture);
            }
        }
        
        internal static string DynamicDataLive {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60637), resourceCulture);
            }
        }
        
        internal static string English {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60589), resourceCulture);
            }
        }
        
        internal static string Expansion {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60597), resourceCulture);
            }
        }
        
        internal static string French {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60553), resourceCulture);
            }
        }
        
        internal static string German {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60541), resourceCulture);
            }
        }

        internal static string HydroAirgapMonitoring {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60484), resourceCulture);
            }
        }
        
        internal static string InvalidProperty {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60462), resourceCulture);
            }
        }
        
        internal static string InvalidLantariaKeyFormat {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60478), resourceCulture);
            }
        }
        
        internal static string Italian {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60426), resourceCulture);
            }
        }
        
        internal static string LabelBiosSerialNumber {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(60434), resourceCulture);
            }
        }
        
        internal static string LabelEnabled {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(61394), resourceCulture);
            }
        }
        
        internal static string LabelEvaluationEndDate {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56063), resourceCulture);
            }
        }
        
        internal static string LabelLanguages {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56022), resourceCulture);
            }
        }
        
        internal static string LabelMacAddress {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(55902), resourceCulture);
            }
        }
        
        internal static string LabelMotherboardSerialNumber {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(55859), resourceCulture);
            }
        }
        
        internal static string LabelOptionalPackages {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56817), resourceCulture);
            }
        }
        
        internal static string LabelOrderNumber {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56779), resourceCulture);
            }
        }
        
        internal static string LabelOrderType {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56792), resourceCulture);
            }
        }
        
        internal static string LabelProductSupportYears {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56747), resourceCulture);
            }
        }
        
        internal static string LabelRemoteClientsNumber {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56704), resourceCulture);
            }
        }
        
        internal static string LabelSoftwareEdition {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56677), resourceCulture);
            }
        }
        
        internal static string LabelSupportEndDate {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56702), resourceCulture);
            }
        }
        
        internal static string LabelSystemInformation {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56650), resourceCulture);
            }
        }
        
        internal static string LabelVersion {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56613), resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56630), resourceCulture);
            }
        }
        
        internal static string Live {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56639), resourceCulture);
            }
        }
        
        internal static string LongWaveformPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56632), resourceCulture);
            }
        }
        
        internal static string MathematicalOutputs {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56585), resourceCulture);
            }
        }
        
        internal static string Mimics {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56454), resourceCulture);
            }
        }
        
        internal static string NetworkClientAndOffline {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56426), resourceCulture);
            }
        }
        
        internal static string NewOrder {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56386), resourceCulture);
            }
        }
        
        internal static string Offline {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56359), resourceCulture);
            }
        }
        
        internal static string OneYear {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(56351), resourceCulture);
            }
        }
        
        internal static string OrbitPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(57319), resourceCulture);
            }
        }
        
        internal static string OrderType {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(57325), resourceCulture);
            }
        }
        
        internal static string PackageName {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(57331), resourceCulture);
            }
        }
        
        internal static string PolarPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(57287), resourceCulture);
            }
        }
        
        internal static string PolarWaveformPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(49856), resourceCulture);
            }
        }
        
        internal static string Remote {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(49801), resourceCulture);
            }
        }
        
        internal static string RemoteAccess {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(50812), resourceCulture);
            }
        }
        
        internal static string RemoteClients {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(50720), resourceCulture);
            }
        }
        
        internal static string RemoteClientUnit {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(52091), resourceCulture);
            }
        }
        
        internal static string ShaftCenterlinePlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(52040), resourceCulture);
            }
        }
        
        internal static string SoftwareEdition {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(53101), resourceCulture);
            }
        }
        
        internal static string SpectrogramPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(53117), resourceCulture);
            }
        }
        
        internal static string SpectrumPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(53041), resourceCulture);
            }
        }
        
        internal static string SpiderPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(45968), resourceCulture);
            }
        }
        
        internal static string Standard {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46925), resourceCulture);
            }
        }
        
        internal static string StaticData {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46930), resourceCulture);
            }
        }
        
        internal static string StaticDataDbRead {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46937), resourceCulture);
            }
        }
        
        internal static string StaticDataDbWrite {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46902), resourceCulture);
            }
        }
        
        internal static string StaticDataLive {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46868), resourceCulture);
            }
        }

        internal static string SupportMaintenance {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46758), resourceCulture);
            }
        }
        
        internal static string SystemInformationMalformed {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46773), resourceCulture);
            }
        }
        
        internal static string SystemInformationNotFound {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46728), resourceCulture);
            }
        }
        
        internal static string TablePlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46702), resourceCulture);
            }
        }
        
        internal static string TabularList {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(46708), resourceCulture);
            }
        }
        
        internal static string Trend {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(47368), resourceCulture);
            }
        }
        
        internal static string TrendPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(47378), resourceCulture);
            }
        }
        
        internal static string UndefinedFeature {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(47384), resourceCulture);
            }
        }
        
        internal static string Upgrade {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(47337), resourceCulture);
            }
        }
        
        internal static string VersionNotSupported {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(47345), resourceCulture);
            }
        }
        
        internal static string WaterfallPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(47152), resourceCulture);
            }
        }
        
        internal static string WaveformPlot {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(48111), resourceCulture);
            }
        }
        
        internal static string YearsUnit {
            get {
                return ResourceManager.GetString(EncryptedStrings.Get(48123), resourceCulture);
            }
        }
    }
}
