namespace ch.AlraBex.Lantaria.Xmc.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringTable.Get(59095), typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASSOCF.
        /// </summary>
        internal static string DataFlag_Assocf {
            get {
                return ResourceManager.GetString(global::StringTable.Get(59136), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DAS.
        /// </summary>
        internal static string DataFlag_Das {
            get {
                return ResourceManager.GetString(global::StringTable.Get(59152), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DASE.
        /// </summary>
        internal static string DataFlag_Dase {
            get {
                return ResourceManager.GetString(global::StringTable.Get(59175), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DSYNC.
        /// </summary>
        internal static string DataFlag_Dsync {
            get {
                return ResourceManager.GetString(global::StringTable.Get(59325), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EOAS.
        /// </summary>
        internal static string DataFlag_Eoas {
            get {
                return ResourceManager.GetString(global::StringTable.Get(59338), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EODNA.
        /// </summary>
        internal static string DataFlag_Eodna {
            get {
                return ResourceManager.GetString(global::StringTable.Get(58420), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IDNA.
        /// </summary>
        internal static string DataFlag_Idna {
            get {
                return ResourceManager.GetString(global::StringTable.Get(58460), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MIDME.
        /// </summary>
        internal static string DataFlag_Midme {
            get {
                return ResourceManager.GetString(global::StringTable.Get(58474), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MSC.
        /// </summary>
        internal static string DataFlag_Msc {
            get {
                return ResourceManager.GetString(global::StringTable.Get(58491), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string DataFlag_None {
            get {
                return ResourceManager.GetString(global::StringTable.Get(58502), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OORH.
        /// </summary>
        internal static string DataFlag_Oorh {
            get {
                return ResourceManager.GetString(global::StringTable.Get(58516), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OORL.
        /// </summary>
        internal static string DataFlag_Oorl {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60949), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OUTOFSCALE.
        /// </summary>
        internal static string DataFlag_OutOfScale {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60963), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RISAT.
        /// </summary>
        internal static string DataFlag_Risat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60983), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAT.
        /// </summary>
        internal static string DataFlag_Sat {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60996), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SOCF.
        /// </summary>
        internal static string DataFlag_Socf {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61263), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TEDGE.
        /// </summary>
        internal static string DataFlag_Tedge {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61303), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Cartesian Pair.
        /// </summary>
        internal static string DataType_XmcCartesianPairData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61340), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Filtered Orbit.
        /// </summary>
        internal static string DataType_XmcFilteredOrbitData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60441), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Frequency Lines.
        /// </summary>
        internal static string DataType_XmcFrequencyLineData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60561), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Full Spectrum.
        /// </summary>
        internal static string DataType_XmcFullSpectrumData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60839), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Orbit.
        /// </summary>
        internal static string DataType_XmcOrbitData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60866), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Phasor.
        /// </summary>
        internal static string DataType_XmcPhasorData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60888), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Scalar.
        /// </summary>
        internal static string DataType_XmcScalarData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(60913), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Spectrum.
        /// </summary>
        internal static string DataType_XmcSpectrumData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61958), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Vector.
        /// </summary>
        internal static string DataType_XmcVectorData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61985), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XMC Waveform.
        /// </summary>
        internal static string DataType_XmcWaveformData {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62006), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm limits.
        /// </summary>
        internal static string FixedLimitsServerAlarm_Name {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62033), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Principal Spectrum.
        /// </summary>
        internal static string PrincipalSpectrumDefaultName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62061), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Principal Waveform.
        /// </summary>
        internal static string PrincipalWaveformDefaultName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62088), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amplitude.
        /// </summary>
        internal static string ScalarComponent_Amplitude {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62119), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        internal static string ScalarComponent_Frequency {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62145), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phase.
        /// </summary>
        internal static string ScalarComponent_Phase {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62171), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed.
        /// </summary>
        internal static string ScalarComponent_Speed {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62193), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string ScalarComponent_Value {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62215), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X.
        /// </summary>
        internal static string ScalarComponent_X {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62237), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y.
        /// </summary>
        internal static string ScalarComponent_Y {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62255), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector.
        /// </summary>
        internal static string SignalOrigin_Connector {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62273), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Raw Bus.
        /// </summary>
        internal static string SignalOrigin_RawBus {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62318), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tacho Bus.
        /// </summary>
        internal static string SignalOrigin_TachoBus {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62338), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string Word_None {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61513), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electrical value.
        /// </summary>
        internal static string XmcDcExtractionMode_ElectricalValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61695), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical value.
        /// </summary>
        internal static string XmcDcExtractionMode_PhysicalValue {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61731), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blackman.
        /// </summary>
        internal static string XmcDynamicProcessingWindowType_Blackman {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61898), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blackman Harris.
        /// </summary>
        internal static string XmcDynamicProcessingWindowType_BlackmanHarris {
            get {
                return ResourceManager.GetString(global::StringTable.Get(61938), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flattop.
        /// </summary>
        internal static string XmcDynamicProcessingWindowType_Flattop {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63008), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hamming.
        /// </summary>
        internal static string XmcDynamicProcessingWindowType_Hamming {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63049), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hanning.
        /// </summary>
        internal static string XmcDynamicProcessingWindowType_Hanning {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63086), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangular.
        /// </summary>
        internal static string XmcDynamicProcessingWindowType_Rectangular {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63127), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary.
        /// </summary>
        internal static string XmcMeasurementMode_Auxiliary {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63168), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct.
        /// </summary>
        internal static string XmcMeasurementMode_Direct {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63199), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Principal.
        /// </summary>
        internal static string XmcMeasurementMode_Principal {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63225), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string XmcMeasurementMode_Unknown {
            get {
                return ResourceManager.GetString(global::StringTable.Get(63291), resourceCulture);
            }
        }
    }
}
