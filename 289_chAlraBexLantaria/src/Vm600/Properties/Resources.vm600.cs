namespace ch.AlraBex.Lantaria.Vm600.Properties {
    
    
    public partial class Resources {
        
        public static string CannotChangeDirectlyPreferredRectifier {
            get {
                return ResourceManager.GetString(nameof(CannotChangeDirectlyPreferredRectifier), resourceCulture);
            }
        }
        
        public static string NullConfigurationString {
            get {
                return ResourceManager.GetString(nameof(NullConfigurationString), resourceCulture);
            }
        }
        
        public static string MPC4G2_INVALID_VS_CONFIGURATION {
            get {
                return ResourceManager.GetString(nameof(MPC4G2_INVALID_VS_CONFIGURATION), resourceCulture);
            }
        }
        
        public static string DsiBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(DsiBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string ExceptionMsg_NotADynamicDataEntity {
            get {
                return ResourceManager.GetString(nameof(ExceptionMsg_NotADynamicDataEntity), resourceCulture);
            }
        }
        
        public static string ExtractedData_Name {
            get {
                return ResourceManager.GetString(nameof(ExtractedData_Name), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_FirmwareVersion_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_FirmwareVersion_Message), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_MeasurementBlockId_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_MeasurementBlockId_Message), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_MultipledDsiMasterInMeasurementBlockConfigConflict_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_MultipledDsiMasterInMeasurementBlockConfigConflict_Message), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_NodeId_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_NodeId_Message), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_None_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_None_Message), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_TachoConfigConflict_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_TachoConfigConflict_Message), resourceCulture);
            }
        }
        
        public static string IncompatibilityOperatingModeStatus_Unknown_Message {
            get {
                return ResourceManager.GetString(nameof(IncompatibilityOperatingModeStatus_Unknown_Message), resourceCulture);
            }
        }
        
        public static string Mpc4g2AdaptedChannels_Sensitivity_Unit {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2AdaptedChannels_Sensitivity_Unit), resourceCulture);
            }
        }
        
        public static string Mpc4g2AlarmBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2AlarmBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string Mpc4g2BadDataQualityFlagBooleanEntity_Name {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2BadDataQualityFlagBooleanEntity_Name), resourceCulture);
            }
        }
        
        public static string Mpc4g2BadDataQualityFlagBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2BadDataQualityFlagBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string Mpc4g2CardLockedBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2CardLockedBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_AnalogHpFilterPhaseCompensated {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_AnalogHpFilterPhaseCompensated), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_ChannelAlarmBypass {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_ChannelAlarmBypass), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_None {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_None), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_OutOfScale {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_OutOfScale), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_OverAccelaration {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_OverAccelaration), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_OverDeccelaration {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_OverDeccelaration), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_OverSpeed {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_OverSpeed), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_ResamplingFreqOutOfSpec {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_ResamplingFreqOutOfSpec), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_SaturationAc {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_SaturationAc), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_SaturationDc {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_SaturationDc), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_SensorAlarmBypass {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_SensorAlarmBypass), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_SensorNotOk {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_SensorNotOk), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_SensorNotOkAux {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_SensorNotOkAux), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_Stabilization {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_Stabilization), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_TachoDividerOn {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_TachoDividerOn), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_TachoGlitch {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_TachoGlitch), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_TachoInvalid {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_TachoInvalid), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_TachoMissed {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_TachoMissed), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_TachoNotReceived {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_TachoNotReceived), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_TachoOverflow {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_TachoOverflow), resourceCulture);
            }
        }
        
        public static string Mpc4g2DataFlags_UnderSpeed {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DataFlags_UnderSpeed), resourceCulture);
            }
        }
        
        public static string Mpc4g2DcInputId_Channel {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DcInputId_Channel), resourceCulture);
            }
        }
        
        public static string Mpc4g2DynamicInputId_SnAStatusSeparator {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DynamicInputId_SnAStatusSeparator), resourceCulture);
            }
        }
        
        public static string Mpc4g2InputChannelBypassBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2InputChannelBypassBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string Mpc4g2MetaData_ExtractBandStart_Not_a_dynamic_data_entity {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2MetaData_ExtractBandStart_Not_a_dynamic_data_entity), resourceCulture);
            }
        }
        
        public static string Mpc4g2MetaData_ExtractBandStop_Not_a_dynamic_data_entity {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2MetaData_ExtractBandStop_Not_a_dynamic_data_entity), resourceCulture);
            }
        }
        
        public static string Mpc4g2MetaData_ExtractBandwidth_Not_a_dynamic_data_entity {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2MetaData_ExtractBandwidth_Not_a_dynamic_data_entity), resourceCulture);
            }
        }
        
        public static string Mpc4g2MetaData_ExtractSamplingMode_Not_a_dynamic_data_entity {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2MetaData_ExtractSamplingMode_Not_a_dynamic_data_entity), resourceCulture);
            }
        }
        
        public static string Mpc4g2SensorNokCheckBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2SensorNokCheckBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string Mpc4g2SignalOriginSeparator {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2SignalOriginSeparator), resourceCulture);
            }
        }
        
        public static string OperatingModeBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(OperatingModeBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string XmxAlarmBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(XmxAlarmBooleanEntity_TypeName), resourceCulture);
            }
        }
        
        public static string XmxSensorNokCheckBooleanEntity_TypeName {
            get {
                return ResourceManager.GetString(nameof(XmxSensorNokCheckBooleanEntity_TypeName), resourceCulture);
            }
        }
    }
}
