namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    /// <summary>
    ///    Defines a resource class, which allows strongly typed resource lookups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DataEntities {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DataEntities() {
        }
        
        /// <summary>
        ///    Retrieves the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(5676), typeof(DataEntities).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Overrides the current thread's CurrentUICulture property for all
        ///    resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddedDcMeasurement {
            get {
                return ResourceManager.GetString(StringTable.Get(5617), resourceCulture);
            }
        }
        
        public static string AmplitudeAngleVector {
            get {
                return ResourceManager.GetString(StringTable.Get(5215), resourceCulture);
            }
        }
        
        public static string AmplitudeFrequencyFrequencyLine {
            get {
                return ResourceManager.GetString(StringTable.Get(5194), resourceCulture);
            }
        }
        
        public static string AmplitudePhaseFrequencyPhasor {
            get {
                return ResourceManager.GetString(StringTable.Get(5145), resourceCulture);
            }
        }
        
        public static string AmplitudePhaseVector {
            get {
                return ResourceManager.GetString(StringTable.Get(5154), resourceCulture);
            }
        }
        
        public static string AmplitudeScalar {
            get {
                return ResourceManager.GetString(StringTable.Get(5324), resourceCulture);
            }
        }
        
        public static string Averages {
            get {
                return ResourceManager.GetString(StringTable.Get(5347), resourceCulture);
            }
        }
        
        public static string Averaging {
            get {
                return ResourceManager.GetString(StringTable.Get(5258), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_AuxSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(4984), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_AuxWaveform {
            get {
                return ResourceManager.GetString(StringTable.Get(4916), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_FilteredOrbit {
            get {
                return ResourceManager.GetString(StringTable.Get(5078), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_FrequencyFilteredOrbit {
            get {
                return ResourceManager.GetString(StringTable.Get(5007), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_FullSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(1991), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_MultiChannelSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(927), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_Spectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(928), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_SpectrumProtection {
            get {
                return ResourceManager.GetString(StringTable.Get(624), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_UnfilteredOrbit {
            get {
                return ResourceManager.GetString(StringTable.Get(522), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_Waveform {
            get {
                return ResourceManager.GetString(StringTable.Get(720), resourceCulture);
            }
        }
        
        public static string DataEntityDefaultName_WaveformProtection {
            get {
                return ResourceManager.GetString(StringTable.Get(736), resourceCulture);
            }
        }
        
        public static string DataEntityType_AbsoluteSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(698), resourceCulture);
            }
        }
        
        public static string DataEntityType_Cartesian {
            get {
                return ResourceManager.GetString(StringTable.Get(373), resourceCulture);
            }
        }
        
        public static string DataEntityType_DynamicData {
            get {
                return ResourceManager.GetString(StringTable.Get(287), resourceCulture);
            }
        }
        
        public static string DataEntityType_FilteredOrbit {
            get {
                return ResourceManager.GetString(StringTable.Get(291), resourceCulture);
            }
        }
        
        public static string DataEntityType_FrequencyLine {
            get {
                return ResourceManager.GetString(StringTable.Get(454), resourceCulture);
            }
        }
        
        public static string DataEntityType_FullSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(388), resourceCulture);
            }
        }
        
        public static string DataEntityType_Orbit {
            get {
                return ResourceManager.GetString(StringTable.Get(4045), resourceCulture);
            }
        }
        
        public static string DataEntityType_Orbits {
            get {
                return ResourceManager.GetString(StringTable.Get(4016), resourceCulture);
            }
        }
        
        public static string DataEntityType_Phasor {
            get {
                return ResourceManager.GetString(StringTable.Get(3661), resourceCulture);
            }
        }
        
        public static string DataEntityType_Rotor {
            get {
                return ResourceManager.GetString(StringTable.Get(3597), resourceCulture);
            }
        }
        
        public static string DataEntityType_Scalar {
            get {
                return ResourceManager.GetString(StringTable.Get(3803), resourceCulture);
            }
        }
        
        public static string DataEntityType_ShaftCenterline {
            get {
                return ResourceManager.GetString(StringTable.Get(3825), resourceCulture);
            }
        }
        
        public static string DataEntityType_Spectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(3762), resourceCulture);
            }
        }
        
        public static string DataEntityType_StaticData {
            get {
                return ResourceManager.GetString(StringTable.Get(3447), resourceCulture);
            }
        }
        
        public static string DataEntityType_UnfilteredOrbit {
            get {
                return ResourceManager.GetString(StringTable.Get(3365), resourceCulture);
            }
        }
        
        public static string DataEntityType_Vector {
            get {
                return ResourceManager.GetString(StringTable.Get(3546), resourceCulture);
            }
        }
        
        public static string DataEntityType_Waveform {
            get {
                return ResourceManager.GetString(StringTable.Get(3568), resourceCulture);
            }
        }
        
        public static string DataEntityType_XAbsoluteSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(3560), resourceCulture);
            }
        }
        
        public static string DataEntityType_YAbsoluteSpectrum {
            get {
                return ResourceManager.GetString(StringTable.Get(3467), resourceCulture);
            }
        }
        
        public static string DecayTimeShouldBeMultipleOf100Ms {
            get {
                return ResourceManager.GetString(StringTable.Get(3498), resourceCulture);
            }
        }
        
        public static string DeviceScalarDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(3189), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(3177), resourceCulture);
            }
        }
        
        public static string EccentricityDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(3124), resourceCulture);
            }
        }
        
        public static string FrequencyLineDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13646), resourceCulture);
            }
        }
        
        public static string FrequencyScalar {
            get {
                return ResourceManager.GetString(StringTable.Get(13595), resourceCulture);
            }
        }
        
        public static string Lines {
            get {
                return ResourceManager.GetString(StringTable.Get(13784), resourceCulture);
            }
        }
        
        public static string LinesTransactionText {
            get {
                return ResourceManager.GetString(StringTable.Get(13820), resourceCulture);
            }
        }
        
        public static string MathFunctionDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13429), resourceCulture);
            }
        }
        
        public static string Orders {
            get {
                return ResourceManager.GetString(StringTable.Get(13370), resourceCulture);
            }
        }
        
        public static string OverlapPercentage {
            get {
                return ResourceManager.GetString(StringTable.Get(13347), resourceCulture);
            }
        }
        
        public static string PhaseScalar {
            get {
                return ResourceManager.GetString(StringTable.Get(13448), resourceCulture);
            }
        }
        
        public static string PhasorDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13124), resourceCulture);
            }
        }
        
        public static string PressureDifferenceDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13068), resourceCulture);
            }
        }
        
        public static string RemovedDcMeasurement {
            get {
                return ResourceManager.GetString(StringTable.Get(13291), resourceCulture);
            }
        }
        
        public static string ResponseTimeShouldBeMultipleOf100Ms {
            get {
                return ResourceManager.GetString(StringTable.Get(12893), resourceCulture);
            }
        }
        
        public static string Revolutions {
            get {
                return ResourceManager.GetString(StringTable.Get(12826), resourceCulture);
            }
        }
        
        public static string RotorExpansionDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(13028), resourceCulture);
            }
        }
        
        public static string RotorExpansionDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12961), resourceCulture);
            }
        }
        
        public static string Samples {
            get {
                return ResourceManager.GetString(StringTable.Get(12645), resourceCulture);
            }
        }
        
        public static string SamplesTransactionText {
            get {
                return ResourceManager.GetString(StringTable.Get(15356), resourceCulture);
            }
        }
        
        public static string ScalarDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(15240), resourceCulture);
            }
        }
        
        public static string SMaxScalarDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(14932), resourceCulture);
            }
        }
        
        public static string SMaxVectorDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(14866), resourceCulture);
            }
        }
        
        public static string SpectrumAveragingMethod_Complex {
            get {
                return ResourceManager.GetString(StringTable.Get(9490), resourceCulture);
            }
        }
        
        public static string SpectrumAveragingMethod_Mean {
            get {
                return ResourceManager.GetString(StringTable.Get(9676), resourceCulture);
            }
        }
        
        public static string SpectrumAveragingMethod_None {
            get {
                return ResourceManager.GetString(StringTable.Get(9355), resourceCulture);
            }
        }
        
        public static string SpectrumAveragingMethod_PeakHold {
            get {
                return ResourceManager.GetString(StringTable.Get(9054), resourceCulture);
            }
        }
        
        public static string SpectrumAveragingMethod_Rms {
            get {
                return ResourceManager.GetString(StringTable.Get(9068), resourceCulture);
            }
        }

        public static string SpectrumResolutionText {
            get { return ResourceManager.GetString(StringTable.Get(9173), resourceCulture); }
        }
        
        public static string TemperatureDifferenceDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(9154), resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString(StringTable.Get(9193), resourceCulture);
            }
        }
        
        public static string VectorDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(9108), resourceCulture);
            }
        }
        
        public static string VMaxScalarDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(9090), resourceCulture);
            }
        }
        
        public static string VMaxVectorDataEntity_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12200), resourceCulture);
            }
        }
        
        public static string WindowType {
            get {
                return ResourceManager.GetString(StringTable.Get(11842), resourceCulture);
            }
        }
        
        public static string WindowType_Blackman {
            get {
                return ResourceManager.GetString(StringTable.Get(11895), resourceCulture);
            }
        }
        
        public static string WindowType_BlackmanHarris {
            get {
                return ResourceManager.GetString(StringTable.Get(11875), resourceCulture);
            }
        }
        
        public static string WindowType_FlatTop {
            get {
                return ResourceManager.GetString(StringTable.Get(11781), resourceCulture);
            }
        }
        
        public static string WindowType_Hamming {
            get {
                return ResourceManager.GetString(StringTable.Get(11830), resourceCulture);
            }
        }
        
        public static string WindowType_Hanning {
            get {
                return ResourceManager.GetString(StringTable.Get(11811), resourceCulture);
            }
        }
        
        public static string WindowType_Kaiser_Alpha_1 {
            get {
                return ResourceManager.GetString(StringTable.Get(11996), resourceCulture);
            }
        }
        
        public static string WindowType_Kaiser_Alpha_10 {
            get {
                return ResourceManager.GetString(StringTable.Get(12022), resourceCulture);
            }
        }
        
        public static string WindowType_Kaiser_Alpha_20 {
            get {
                return ResourceManager.GetString(StringTable.Get(12011), resourceCulture);
            }
        }
        
        public static string WindowType_Kaiser_Alpha_25 {
            get {
                return ResourceManager.GetString(StringTable.Get(10398), resourceCulture);
            }
        }
        
        public static string WindowType_Kaiser_Alpha_5 {
            get {
                return ResourceManager.GetString(StringTable.Get(10400), resourceCulture);
            }
        }
        
        public static string WindowType_Rectangular {
            get {
                return ResourceManager.GetString(StringTable.Get(22388), resourceCulture);
            }
        }
        
        public static string WindowType_TukeyAlpha5 {
            get {
                return ResourceManager.GetString(StringTable.Get(22298), resourceCulture);
            }
        }
    }
}
