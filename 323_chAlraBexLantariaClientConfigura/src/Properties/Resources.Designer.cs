namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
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

        internal static string AveragingType_Algebraic {
            get {
                return ResourceManager.GetString("AveragingType_Algebraic", resourceCulture);
            }
        }

        internal static string AveragingType_Complex {
            get {
                return ResourceManager.GetString("AveragingType_Complex", resourceCulture);
            }
        }

        internal static string AveragingType_None {
            get {
                return ResourceManager.GetString("AveragingType_None", resourceCulture);
            }
        }

        internal static string CardPane_ApplyHighDataRateBuffers {
            get {
                return ResourceManager.GetString("CardPane_ApplyHighDataRateBuffers", resourceCulture);
            }
        }

        internal static string CardPane_InvalidIpAddress {
            get {
                return ResourceManager.GetString("CardPane_InvalidIpAddress", resourceCulture);
            }
        }

        internal static string CardPane_Msg_Card_Connection_Error {
            get {
                return ResourceManager.GetString("CardPane_Msg_Card_Connection_Error", resourceCulture);
            }
        }

        internal static string CardPane_Msg_Card_Not_Resolved {
            get {
                return ResourceManager.GetString("CardPane_Msg_Card_Not_Resolved", resourceCulture);
            }
        }

        internal static string CardPane_Msg_Card_Version_Not_Supported {
            get {
                return ResourceManager.GetString("CardPane_Msg_Card_Version_Not_Supported", resourceCulture);
            }
        }

        internal static string CardPane_Msg_Configuration_Not_Supported {
            get {
                return ResourceManager.GetString("CardPane_Msg_Configuration_Not_Supported", resourceCulture);
            }
        }

        internal static string CardPane_Msg_Unexpected_Answer_From_Card {
            get {
                return ResourceManager.GetString("CardPane_Msg_Unexpected_Answer_From_Card", resourceCulture);
            }
        }

        internal static string CardPane_Msg_Unknown_Error {
            get {
                return ResourceManager.GetString("CardPane_Msg_Unknown_Error", resourceCulture);
            }
        }

        internal static string CardPane_ResetBuffers {
            get {
                return ResourceManager.GetString("CardPane_ResetBuffers", resourceCulture);
            }
        }

        internal static string CardPane_Title_Error_While_Locating_Card {
            get {
                return ResourceManager.GetString("CardPane_Title_Error_While_Locating_Card", resourceCulture);
            }
        }

        internal static string ComputedAtMinSpeed_Tooltip {
            get {
                return ResourceManager.GetString("ComputedAtMinSpeed_Tooltip", resourceCulture);
            }
        }

        internal static string DataAndOutputType_FrequencyLineAmplitudeFrequency {
            get {
                return ResourceManager.GetString("DataAndOutputType_FrequencyLineAmplitudeFrequency", resourceCulture);
            }
        }

        internal static string DataAndOutputType_PhasorAmplitudePhaseFrequency {
            get {
                return ResourceManager.GetString("DataAndOutputType_PhasorAmplitudePhaseFrequency", resourceCulture);
            }
        }

        internal static string DataAndOutputType_ScalarAmplitude {
            get {
                return ResourceManager.GetString("DataAndOutputType_ScalarAmplitude", resourceCulture);
            }
        }

        internal static string DataAndOutputType_ScalarFrequency {
            get {
                return ResourceManager.GetString("DataAndOutputType_ScalarFrequency", resourceCulture);
            }
        }

        internal static string DataAndOutputType_ScalarPhase {
            get {
                return ResourceManager.GetString("DataAndOutputType_ScalarPhase", resourceCulture);
            }
        }

        internal static string DataAndOutputType_VectorAmplitudePhase {
            get {
                return ResourceManager.GetString("DataAndOutputType_VectorAmplitudePhase", resourceCulture);
            }
        }

        internal static string EntityName_SMax {
            get {
                return ResourceManager.GetString("EntityName_SMax", resourceCulture);
            }
        }

        internal static string ErrorMsg_MustActivateBeforeEditGaps {
            get {
                return ResourceManager.GetString("ErrorMsg_MustActivateBeforeEditGaps", resourceCulture);
            }
        }

        internal static string ExportDeviceConfiguration_ConfigurationExportedSuccessfully {
            get {
                return ResourceManager.GetString("ExportDeviceConfiguration_ConfigurationExportedSuccessfully", resourceCulture);
            }
        }

        internal static string ExportDeviceConfiguration_ConsistencyError {
            get {
                return ResourceManager.GetString("ExportDeviceConfiguration_ConsistencyError", resourceCulture);
            }
        }

        internal static string ExportDeviceConfiguration_Filter {
            get {
                return ResourceManager.GetString("ExportDeviceConfiguration_Filter", resourceCulture);
            }
        }

        internal static string ExportDeviceConfiguration_MessageBoxTitle {
            get {
                return ResourceManager.GetString("ExportDeviceConfiguration_MessageBoxTitle", resourceCulture);
            }
        }

        internal static string ExportDeviceConfiguration_ValidationError {
            get {
                return ResourceManager.GetString("ExportDeviceConfiguration_ValidationError", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_DefaultName {
            get {
                return ResourceManager.GetString("ExtractionEntityName_DefaultName", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_ElectricalDc {
            get {
                return ResourceManager.GetString("ExtractionEntityName_ElectricalDc", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain_FrequencyLineAmplitudeFrequency {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain_FrequencyLineAmplitudeFrequency", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain_PhasorAmplitudePhaseFrequency {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain_PhasorAmplitudePhaseFrequency", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain_ScalarAmplitude {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain_ScalarAmplitude", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain_ScalarFrequency {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain_ScalarFrequency", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain_ScalarPhase {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain_ScalarPhase", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain_VectorAmplitudePhase {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain_VectorAmplitudePhase", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_Speed {
            get {
                return ResourceManager.GetString("ExtractionEntityName_Speed", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Grp_Icon_InputChannels {
            get {
                object obj = ResourceManager.GetObject("Grp_Icon_InputChannels", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Grp_Icon_ProcessingBlocks {
            get {
                object obj = ResourceManager.GetObject("Grp_Icon_ProcessingBlocks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Grp_Icons_SpectraAndWaveforms {
            get {
                object obj = ResourceManager.GetObject("Grp_Icons_SpectraAndWaveforms", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Grp_Title_InputChannels {
            get {
                return ResourceManager.GetString("Grp_Title_InputChannels", resourceCulture);
            }
        }

        internal static string Grp_Title_ProcessingBlocks {
            get {
                return ResourceManager.GetString("Grp_Title_ProcessingBlocks", resourceCulture);
            }
        }

        internal static string Grp_Title_Spectra {
            get {
                return ResourceManager.GetString("Grp_Title_Spectra", resourceCulture);
            }
        }

        internal static string Grp_Title_SpectraAndWaveforms {
            get {
                return ResourceManager.GetString("Grp_Title_SpectraAndWaveforms", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap img_help {
            get {
                object obj = ResourceManager.GetObject("img_help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string InputRangeAC {
            get {
                return ResourceManager.GetString("InputRangeAC", resourceCulture);
            }
        }

        internal static string InputRangeACDC {
            get {
                return ResourceManager.GetString("InputRangeACDC", resourceCulture);
            }
        }

        internal static string MultiEditNode_AbsoluteShafts_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_AbsoluteShafts_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_Alarms_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_Alarms_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_Cards_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_Cards_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_DC_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_DC_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_DynamicChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_DynamicChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_DynamicInputChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_DynamicInputChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_FixedLevel_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_FixedLevel_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_FrequencyDomain_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_FrequencyDomain_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_InputChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_InputChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_MultiChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_MultiChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_OneSecondSpectralDataAggregation_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_OneSecondSpectralDataAggregation_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_RelativeShafts_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_RelativeShafts_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_SingleChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_SingleChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_Speed_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_Speed_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_TachoChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_TachoChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_TachoInputChannels_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_TachoInputChannels_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_TimeDomain_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_TimeDomain_Name", resourceCulture);
            }
        }

        internal static string MultiEditNode_VariableSetup_Name {
            get {
                return ResourceManager.GetString("MultiEditNode_VariableSetup_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_AbsoluteProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_AbsoluteProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_AbsoluteShaftAbsoluteProcessingBlockInputChannelName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_AbsoluteShaftAbsoluteProcessingBlockInputChannelName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_AbsoluteShaftRelativeProcessingBlockInputChannelName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_AbsoluteShaftRelativeProcessingBlockInputChannelName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_AddSidebands_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_AddSidebands_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_BandStart_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_BandStart_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_BandStop_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_BandStop_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_BandUnit_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_BandUnit_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_CardName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_CardName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_DataEntityHierarchy_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_DataEntityHierarchy_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_DataEntityName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_DataEntityName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_DynamicProcessingBlockInputChannelName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_DynamicProcessingBlockInputChannelName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_DynamicProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_DynamicProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_ExtractionName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_ExtractionName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_FixedLimitAlarm_EventGeneration {
            get {
                return ResourceManager.GetString("MultiEditProperty_FixedLimitAlarm_EventGeneration", resourceCulture);
            }
        }

        internal static string MultiEditProperty_FrequencyLinesSelection_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_FrequencyLinesSelection_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_InputChannelName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_InputChannelName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_OrbitDataEntityName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_OrbitDataEntityName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PhaseTachoProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PhaseTachoProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessing_SpectrumName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessing_SpectrumName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingIntegratedPhysicalQuantity_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingIntegratedPhysicalQuantity_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingIntegrationCount_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingIntegrationCount_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSignalInverted_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSignalInverted_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumCustomMaxFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumCustomMaxFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumCustomMinFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumCustomMinFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumLineCount_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumLineCount_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumMaxFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumMaxFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumMinFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumMinFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumPhaseInverted_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumPhaseInverted_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingSpectrumUseCustomFullDisplayValues_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingSpectrumUseCustomFullDisplayValues_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformCustomMaxFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformCustomMaxFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformCustomMinFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformCustomMinFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformMaxFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformMaxFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformMinFullDisplayValue_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformMinFullDisplayValue_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformSize_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformSize_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWaveformUseCustomFullDisplayValues_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWaveformUseCustomFullDisplayValues_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_PrincipalProcessingWindowType_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_PrincipalProcessingWindowType_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_ProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_ProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_RackName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_RackName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_Rectifier_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_Rectifier_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_RelativeProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_RelativeProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_RelativeShaftXProcessingBlockInputChannelName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_RelativeShaftXProcessingBlockInputChannelName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_RelativeShaftYProcessingBlockInputChannelName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_RelativeShaftYProcessingBlockInputChannelName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_Residual_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_Residual_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_SamplingSettings {
            get {
                return ResourceManager.GetString("MultiEditProperty_SamplingSettings", resourceCulture);
            }
        }

        internal static string MultiEditProperty_SpeedReference_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_SpeedReference_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_XProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_XProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditProperty_YProcessingBlockName_Name {
            get {
                return ResourceManager.GetString("MultiEditProperty_YProcessingBlockName_Name", resourceCulture);
            }
        }

        internal static string MultiEditSpeedReferenceNull {
            get {
                return ResourceManager.GetString("MultiEditSpeedReferenceNull", resourceCulture);
            }
        }

        internal static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }

        internal static string OneSecondSpectralDataAggregationProcessingPane_UpdateRate {
            get {
                return ResourceManager.GetString("OneSecondSpectralDataAggregationProcessingPane_UpdateRate", resourceCulture);
            }
        }

        internal static string TachoMinimumTrackedSpeed_Tooltip {
            get {
                return ResourceManager.GetString("TachoMinimumTrackedSpeed_Tooltip", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Xmc16Picture {
            get {
                object obj = ResourceManager.GetObject("Xmc16Picture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string XmcBuffer_10s_BufferLength {
            get {
                return ResourceManager.GetString("XmcBuffer_10s_BufferLength", resourceCulture);
            }
        }

        internal static string XmcBuffer_1s_BufferLength {
            get {
                return ResourceManager.GetString("XmcBuffer_1s_BufferLength", resourceCulture);
            }
        }

        internal static string XmcBuffer_Dynamic_HighRate_BufferLength {
            get {
                return ResourceManager.GetString("XmcBuffer_Dynamic_HighRate_BufferLength", resourceCulture);
            }
        }

        internal static string XmcBuffer_Static_100ms_BufferLength {
            get {
                return ResourceManager.GetString("XmcBuffer_Static_100ms_BufferLength", resourceCulture);
            }
        }

        internal static string XmcIntegrationCount_Double {
            get {
                return ResourceManager.GetString("XmcIntegrationCount_Double", resourceCulture);
            }
        }

        internal static string XmcIntegrationCount_None {
            get {
                return ResourceManager.GetString("XmcIntegrationCount_None", resourceCulture);
            }
        }

        internal static string XmcIntegrationCount_Single {
            get {
                return ResourceManager.GetString("XmcIntegrationCount_Single", resourceCulture);
            }
        }
    

        internal static string Relative {
            get {
                return ResourceManager.GetString("Relative", resourceCulture);
            }
        }

        internal static string RawbusWarningMessageBox_Cancel {
            get {
                return ResourceManager.GetString("RawbusWarningMessageBox_Cancel", resourceCulture);
            }
        }

        internal static string RawbusWarningMessageBox_DoNotShowAgain {
            get {
                return ResourceManager.GetString("RawbusWarningMessageBox_DoNotShowAgain", resourceCulture);
            }
        }

        internal static string RawbusWarningMessageBox_Message {
            get {
                return ResourceManager.GetString("RawbusWarningMessageBox_Message", resourceCulture);
            }
        }

        internal static string RawbusWarningMessageBox_Ok {
            get {
                return ResourceManager.GetString("RawbusWarningMessageBox_Ok", resourceCulture);
            }
        }

        internal static string RawbusWarningMessageBox_Title {
            get {
                return ResourceManager.GetString("RawbusWarningMessageBox_Title", resourceCulture);
            }
        }

        internal static string DashWithSpaces {
            get {
                return ResourceManager.GetString("DashWithSpaces", resourceCulture);
            }
        }

        internal static string DefaultNameInfixAuxiliary {
            get {
                return ResourceManager.GetString("DefaultNameInfixAuxiliary", resourceCulture);
            }
        }

        internal static string DefaultNamePostfixAuxiliary {
            get {
                return ResourceManager.GetString("DefaultNamePostfixAuxiliary", resourceCulture);
            }
        }

        internal static string DefaultNamePostfixDirect {
            get {
                return ResourceManager.GetString("DefaultNamePostfixDirect", resourceCulture);
            }
        }

        internal static string DefaultNamePostfixPrincipal {
            get {
                return ResourceManager.GetString("DefaultNamePostfixPrincipal", resourceCulture);
            }
        }

        internal static string DefaultNamePostfixSpectrum {
            get {
                return ResourceManager.GetString("DefaultNamePostfixSpectrum", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_FrequencyDomain {
            get {
                return ResourceManager.GetString("ExtractionEntityName_FrequencyDomain", resourceCulture);
            }
        }

        internal static string ExtractionEntityName_TimeDomain {
            get {
                return ResourceManager.GetString("ExtractionEntityName_TimeDomain", resourceCulture);
            }
        }

        internal static string XmcDemodulationSpectrumPtw {
            get {
                return ResourceManager.GetString("XmcDemodulationSpectrumPtw", resourceCulture);
            }
        }

        internal static string XmcDemodulationSpectrumPtwInfixAuxiliary {
            get {
                return ResourceManager.GetString("XmcDemodulationSpectrumPtwInfixAuxiliary", resourceCulture);
            }
        }
    

        internal static string ProcessingBlockIdToolTip {
            get {
                return ResourceManager.GetString("ProcessingBlockIdToolTip", resourceCulture);
            }
        }

        internal static string UnexpectedSElteToAndOutputType {
            get {
                return ResourceManager.GetString("UnexpectedSElteToAndOutputType", resourceCulture);
            }
        }
    }
}
