namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Xmx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Xmx() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(9522), typeof(Xmx).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        public static string AuxiliaryResolution {
            get {
                return ResourceManager.GetString(StringTable.Get(9699), resourceCulture);
            }
        }
        
        public static string ConsistencyCheckMessageMax12DualChannels {
            get {
                return ResourceManager.GetString(StringTable.Get(9631), resourceCulture);
            }
        }
        
        public static string ConsistencyCheckMessageMax8DualShaftAbsoluteVibrationProcessingBlocks {
            get {
                return ResourceManager.GetString(StringTable.Get(9638), resourceCulture);
            }
        }
        
        public static string ConsistencyCheckMessageMax8DualShaftAbsoluteVibrationProcessingBlocksWhenSpectrumResolutionOver800Lines {
            get {
                return ResourceManager.GetString(StringTable.Get(9324), resourceCulture);
            }
        }
        
        public static string ConsistencyCheckMessageMax8DualShaftRelativeProcessingBlocks {
            get {
                return ResourceManager.GetString(StringTable.Get(9460), resourceCulture);
            }
        }
        
        public static string DataFlag_Assocf {
            get {
                return ResourceManager.GetString(StringTable.Get(9390), resourceCulture);
            }
        }
        
        public static string DataFlag_Das {
            get {
                return ResourceManager.GetString(StringTable.Get(9081), resourceCulture);
            }
        }
        
        public static string DataFlag_Dase {
            get {
                return ResourceManager.GetString(StringTable.Get(8960), resourceCulture);
            }
        }
        
        public static string DataFlag_Dsync {
            get {
                return ResourceManager.GetString(StringTable.Get(9014), resourceCulture);
            }
        }
        
        public static string DataFlag_Eoas {
            get {
                return ResourceManager.GetString(StringTable.Get(8999), resourceCulture);
            }
        }
        
        public static string DataFlag_Eodna {
            get {
                return ResourceManager.GetString(StringTable.Get(9124), resourceCulture);
            }
        }
        
        public static string DataFlag_Idna {
            get {
                return ResourceManager.GetString(StringTable.Get(8789), resourceCulture);
            }
        }
        
        public static string DataFlag_Midme {
            get {
                return ResourceManager.GetString(StringTable.Get(8795), resourceCulture);
            }
        }
        
        public static string DataFlag_Msc {
            get {
                return ResourceManager.GetString(StringTable.Get(8776), resourceCulture);
            }
        }
        
        public static string DataFlag_None {
            get {
                return ResourceManager.GetString(StringTable.Get(8831), resourceCulture);
            }
        }
        
        public static string DataFlag_Oorh {
            get {
                return ResourceManager.GetString(StringTable.Get(8616), resourceCulture);
            }
        }
        
        public static string DataFlag_Oorl {
            get {
                return ResourceManager.GetString(StringTable.Get(8286), resourceCulture);
            }
        }
        
        public static string DataFlag_OutOfScale {
            get {
                return ResourceManager.GetString(StringTable.Get(8268), resourceCulture);
            }
        }
        
        public static string DataFlag_Risat {
            get {
                return ResourceManager.GetString(StringTable.Get(8312), resourceCulture);
            }
        }
        
        public static string DataFlag_Sat {
            get {
                return ResourceManager.GetString(StringTable.Get(8297), resourceCulture);
            }
        }
        
        public static string DataFlag_Socf {
            get {
                return ResourceManager.GetString(StringTable.Get(8220), resourceCulture);
            }
        }
        
        public static string DataFlag_Tedge {
            get {
                return ResourceManager.GetString(StringTable.Get(22443), resourceCulture);
            }
        }
        
        public static string DataType_XmcCartesianPairData {
            get {
                return ResourceManager.GetString(StringTable.Get(21769), resourceCulture);
            }
        }
        
        public static string DataType_XmcFilteredOrbitData {
            get {
                return ResourceManager.GetString(StringTable.Get(21807), resourceCulture);
            }
        }
        
        public static string DataType_XmcFrequencyLineData {
            get {
                return ResourceManager.GetString(StringTable.Get(21965), resourceCulture);
            }
        }
        
        public static string DataType_XmcFullSpectrumData {
            get {
                return ResourceManager.GetString(StringTable.Get(21987), resourceCulture);
            }
        }
        
        public static string DataType_XmcOrbitData {
            get {
                return ResourceManager.GetString(StringTable.Get(21894), resourceCulture);
            }
        }
        
        public static string DataType_XmcPhasorData {
            get {
                return ResourceManager.GetString(StringTable.Get(21948), resourceCulture);
            }
        }
        
        public static string DataType_XmcScalarData {
            get {
                return ResourceManager.GetString(StringTable.Get(21589), resourceCulture);
            }
        }
        
        public static string DataType_XmcSpectrumData {
            get {
                return ResourceManager.GetString(StringTable.Get(21570), resourceCulture);
            }
        }
        
        public static string DataType_XmcVectorData {
            get {
                return ResourceManager.GetString(StringTable.Get(21605), resourceCulture);
            }
        }
        
        public static string DataType_XmcWaveformData {
            get {
                return ResourceManager.GetString(StringTable.Get(21522), resourceCulture);
            }
        }
        
        public static string Demodulation {
            get {
                return ResourceManager.GetString(StringTable.Get(21557), resourceCulture);
            }
        }
        
        public static string FixedLimitsServerAlarm_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(21560), resourceCulture);
            }
        }
        
        public static string FrequencyNotDecimal {
            get {
                return ResourceManager.GetString(StringTable.Get(20534), resourceCulture);
            }
        }
        
        public static string IncompatibleReferencedDynamicDataChannel {
            get {
                return ResourceManager.GetString(StringTable.Get(24550), resourceCulture);
            }
        }
        
        public static string NoCompatibleXGap {
            get {
                return ResourceManager.GetString(StringTable.Get(24504), resourceCulture);
            }
        }
        
        public static string NoCompatibleXVector {
            get {
                return ResourceManager.GetString(StringTable.Get(23061), resourceCulture);
            }
        }
        
        public static string NoCompatibleYGap {
            get {
                return ResourceManager.GetString(StringTable.Get(23102), resourceCulture);
            }
        }
        
        public static string NoCompatibleYVector {
            get {
                return ResourceManager.GetString(StringTable.Get(23081), resourceCulture);
            }
        }
        
        public static string PrincipalSpectrumDefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(23237), resourceCulture);
            }
        }
        
        public static string PrincipalWaveformDefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(23288), resourceCulture);
            }
        }
        
        public static string PulsesPerRevolution {
            get {
                return ResourceManager.GetString(StringTable.Get(23199), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Amplitude {
            get {
                return ResourceManager.GetString(StringTable.Get(23179), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Frequency {
            get {
                return ResourceManager.GetString(StringTable.Get(22845), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Phase {
            get {
                return ResourceManager.GetString(StringTable.Get(17961), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Speed {
            get {
                return ResourceManager.GetString(StringTable.Get(18119), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Value {
            get {
                return ResourceManager.GetString(StringTable.Get(18173), resourceCulture);
            }
        }
        
        public static string ScalarComponent_X {
            get {
                return ResourceManager.GetString(StringTable.Get(16900), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Y {
            get {
                return ResourceManager.GetString(StringTable.Get(16950), resourceCulture);
            }
        }
        
        public static string SignalOrigin_Connector {
            get {
                return ResourceManager.GetString(StringTable.Get(16928), resourceCulture);
            }
        }
        
        public static string SignalOrigin_RawBus {
            get {
                return ResourceManager.GetString(StringTable.Get(17113), resourceCulture);
            }
        }
        
        public static string SignalOrigin_TachoBus {
            get {
                return ResourceManager.GetString(StringTable.Get(16497), resourceCulture);
            }
        }
        
        public static string StandardResolution {
            get {
                return ResourceManager.GetString(StringTable.Get(16495), resourceCulture);
            }
        }
        
        public static string Word_None {
            get {
                return ResourceManager.GetString(StringTable.Get(16408), resourceCulture);
            }
        }
        
        public static string XmcDcExtractionMode_ElectricalValue {
            get {
                return ResourceManager.GetString(StringTable.Get(16386), resourceCulture);
            }
        }
        
        public static string XmcDcExtractionMode_PhysicalValue {
            get {
                return ResourceManager.GetString(StringTable.Get(16430), resourceCulture);
            }
        }
        
        public static string XmcDeviceConnector_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16584), resourceCulture);
            }
        }
        
        public static string XmcDynamicProcessingWindowType_Blackman {
            get {
                return ResourceManager.GetString(StringTable.Get(16608), resourceCulture);
            }
        }
        
        public static string XmcDynamicProcessingWindowType_BlackmanHarris {
            get {
                return ResourceManager.GetString(StringTable.Get(16520), resourceCulture);
            }
        }
        
        public static string XmcDynamicProcessingWindowType_Flattop {
            get {
                return ResourceManager.GetString(StringTable.Get(20318), resourceCulture);
            }
        }
        
        public static string XmcDynamicProcessingWindowType_Hamming {
            get {
                return ResourceManager.GetString(StringTable.Get(20327), resourceCulture);
            }
        }
        
        public static string XmcDynamicProcessingWindowType_Hanning {
            get {
                return ResourceManager.GetString(StringTable.Get(19650), resourceCulture);
            }
        }
        
        public static string XmcDynamicProcessingWindowType_Rectangular {
            get {
                return ResourceManager.GetString(StringTable.Get(19691), resourceCulture);
            }
        }
        
        public static string XmcMeasurementMode_Auxiliary {
            get {
                return ResourceManager.GetString(StringTable.Get(19644), resourceCulture);
            }
        }
        
        public static string XmcMeasurementMode_Direct {
            get {
                return ResourceManager.GetString(StringTable.Get(19283), resourceCulture);
            }
        }
        
        public static string XmcMeasurementMode_Principal {
            get {
                return ResourceManager.GetString(StringTable.Get(19317), resourceCulture);
            }
        }
        
        public static string XmcMeasurementMode_Unknown {
            get {
                return ResourceManager.GetString(StringTable.Get(19304), resourceCulture);
            }
        }
        
        public static string XmcNodeTypeText {
            get {
                return ResourceManager.GetString(StringTable.Get(19213), resourceCulture);
            }
        }
        
        public static string Xmv_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19261), resourceCulture);
            }
        }
        
        public static string XmvDeviceConnector_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19236), resourceCulture);
            }
        }
        
        public static string XmvNodeTypeText {
            get {
                return ResourceManager.GetString(StringTable.Get(19420), resourceCulture);
            }
        }
        
        public static string Xmvs_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19404), resourceCulture);
            }
        }
        
        public static string XmvsDeviceConnector_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19446), resourceCulture);
            }
        }
        
        public static string XmvsNodeTypeText {
            get {
                return ResourceManager.GetString(StringTable.Get(19433), resourceCulture);
            }
        }
        
        public static string XmxAuxiliaryChannelDefault_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19352), resourceCulture);
            }
        }
        
        public static string XmxAuxiliaryChannelDefault_ShortName {
            get {
                return ResourceManager.GetString(StringTable.Get(19384), resourceCulture);
            }
        }
        
        public static string XmxAuxiliaryChannelType_ShortName {
            get {
                return ResourceManager.GetString(StringTable.Get(19015), resourceCulture);
            }
        }
        
        public static string XmxAuxiliaryDualChannel_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19041), resourceCulture);
            }
        }
        
        public static string XmxChannels_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(18948), resourceCulture);
            }
        }
        
        public static string XmxDualChannel_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(18999), resourceCulture);
            }
        }
        
        public static string XmxDualChannelCrossedDefault_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(19136), resourceCulture);
            }
        }
        
        public static string XmxDualChannelDefault_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(18706), resourceCulture);
            }
        }
        
        public static string XmxDynamicChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(18743), resourceCulture);
            }
        }
        
        public static string XmxDynamicDualChannel_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(18906), resourceCulture);
            }
        }
        
        public static string XmxDynamicInputChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(18564), resourceCulture);
            }
        }
        
        public static string XmxDynamicInputChannelReference_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(18599), resourceCulture);
            }
        }
        
        public static string XmxDynamicInputId_Channel1 {
            get {
                return ResourceManager.GetString(StringTable.Get(30537), resourceCulture);
            }
        }
        
        public static string XmxDynamicInputId_Channel2 {
            get {
                return ResourceManager.GetString(StringTable.Get(30562), resourceCulture);
            }
        }
        
        public static string XmxDynamicQuadChannel_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(30471), resourceCulture);
            }
        }
        
        public static string XmxImport_LineUnavailableNoReplacements {
            get {
                return ResourceManager.GetString(StringTable.Get(30520), resourceCulture);
            }
        }
        
        public static string XmxImport_LineUnavailableWithReplacement {
            get {
                return ResourceManager.GetString(StringTable.Get(30656), resourceCulture);
            }
        }
        
        public static string XmxImport_ReferenceChannelNotSharedAnymore {
            get {
                return ResourceManager.GetString(StringTable.Get(30699), resourceCulture);
            }
        }
        
        public static string XmxImport_ReferencedDeviceDeleted {
            get {
                return ResourceManager.GetString(StringTable.Get(30652), resourceCulture);
            }
        }
        
        public static string XmxImport_ReferencedProcessingChanged {
            get {
                return ResourceManager.GetString(StringTable.Get(30330), resourceCulture);
            }
        }
        
        public static string XmxImport_SlotAlreadyUsed {
            get {
                return ResourceManager.GetString(StringTable.Get(30208), resourceCulture);
            }
        }
        
        public static string XmxMainChannelDefault_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(30098), resourceCulture);
            }
        }
        
        public static string XmxMainChannelDefault_ShortName {
            get {
                return ResourceManager.GetString(StringTable.Get(30135), resourceCulture);
            }
        }
        
        public static string XmxMainChannelType_ShortName {
            get {
                return ResourceManager.GetString(StringTable.Get(29783), resourceCulture);
            }
        }
        
        public static string XmxMeasurementMode_Auxiliary {
            get {
                return ResourceManager.GetString(StringTable.Get(29770), resourceCulture);
            }
        }
        
        public static string XmxMeasurementMode_Direct {
            get {
                return ResourceManager.GetString(StringTable.Get(29801), resourceCulture);
            }
        }
        
        public static string XmxMeasurementMode_Principal {
            get {
                return ResourceManager.GetString(StringTable.Get(29699), resourceCulture);
            }
        }
        
        public static string XmxMeasurementMode_Unknown {
            get {
                return ResourceManager.GetString(StringTable.Get(29734), resourceCulture);
            }
        }
        
        public static string XmxMonitoringUpdateRate {
            get {
                return ResourceManager.GetString(StringTable.Get(29915), resourceCulture);
            }
        }
        
        public static string XmxQuadChannel_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(29939), resourceCulture);
            }
        }
        
        public static string XmxQuadChannelDefault_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(29935), resourceCulture);
            }
        }
        
        public static string XmxQuasiStaticChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(31796), resourceCulture);
            }
        }
        
        public static string XmxQuasiStaticInputChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(31956), resourceCulture);
            }
        }
        
        public static string XmxQuasiStaticInputChannelReference_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(31987), resourceCulture);
            }
        }
        
        public static string XmxSingleChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(30846), resourceCulture);
            }
        }
        
        public static string XmxSMaxCalculationMethod_B {
            get {
                return ResourceManager.GetString(StringTable.Get(30739), resourceCulture);
            }
        }
        
        public static string XmxSMaxCalculationMethod_C {
            get {
                return ResourceManager.GetString(StringTable.Get(25665), resourceCulture);
            }
        }
        
        public static string XmxSElteToEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(25820), resourceCulture);
            }
        }
        
        public static string XmxSMaxExtractionType_TriggeredPeak {
            get {
                return ResourceManager.GetString(StringTable.Get(25842), resourceCulture);
            }
        }
        
        public static string XmxSMaxExtractionType_TruePeak {
            get {
                return ResourceManager.GetString(StringTable.Get(25758), resourceCulture);
            }
        }
        
        public static string XmxTachoChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(25791), resourceCulture);
            }
        }
        
        public static string XmxTachoInputChannel_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(25425), resourceCulture);
            }
        }
        
        public static string XmxTachoInputChannelReference_ClassName {
            get {
                return ResourceManager.GetString(StringTable.Get(25462), resourceCulture);
            }
        }
        
        public static string XmxVElteToEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(25374), resourceCulture);
            }
        }
    }
}
