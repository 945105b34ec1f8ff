namespace ch.AlraBex.Lantaria.Common.Configuration.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Common.Configuration.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string Address_OneBased {
            get {
                return ResourceManager.GetString("Address_OneBased", resourceCulture);
            }
        }
        
        internal static string Address_ZeroBased {
            get {
                return ResourceManager.GetString("Address_ZeroBased", resourceCulture);
            }
        }
        
        internal static string ByteOrder_2Bytes_BigEndian {
            get {
                return ResourceManager.GetString("ByteOrder_2Bytes_BigEndian", resourceCulture);
            }
        }
        
        internal static string ByteOrder_2Bytes_LittleEndian {
            get {
                return ResourceManager.GetString("ByteOrder_2Bytes_LittleEndian", resourceCulture);
            }
        }
        
        internal static string ByteOrder_4Bytes_BigEndian {
            get {
                return ResourceManager.GetString("ByteOrder_4Bytes_BigEndian", resourceCulture);
            }
        }
        
        internal static string ByteOrder_4Bytes_LittleEndian {
            get {
                return ResourceManager.GetString("ByteOrder_4Bytes_LittleEndian", resourceCulture);
            }
        }
        
        internal static string ByteOrder_4Bytes_SwapBytes {
            get {
                return ResourceManager.GetString("ByteOrder_4Bytes_SwapBytes", resourceCulture);
            }
        }
        
        internal static string ByteOrder_4Bytes_SwapWords {
            get {
                return ResourceManager.GetString("ByteOrder_4Bytes_SwapWords", resourceCulture);
            }
        }
        
        internal static string ByteOrder_8Bytes_BigEndian {
            get {
                return ResourceManager.GetString("ByteOrder_8Bytes_BigEndian", resourceCulture);
            }
        }
        
        internal static string ByteOrder_8Bytes_LittleEndian {
            get {
                return ResourceManager.GetString("ByteOrder_8Bytes_LittleEndian", resourceCulture);
            }
        }
        
        internal static string ByteOrder_NoSwapping {
            get {
                return ResourceManager.GetString("ByteOrder_NoSwapping", resourceCulture);
            }
        }
        
        internal static string ByteOrder_ReverseBytes {
            get {
                return ResourceManager.GetString("ByteOrder_ReverseBytes", resourceCulture);
            }
        }
        
        internal static string ByteOrder_SwapBytes {
            get {
                return ResourceManager.GetString("ByteOrder_SwapBytes", resourceCulture);
            }
        }
        
        internal static string ByteOrder_SwapWords {
            get {
                return ResourceManager.GetString("ByteOrder_SwapWords", resourceCulture);
            }
        }
        
        internal static string ChannelType_Dual {
            get {
                return ResourceManager.GetString("ChannelType_Dual", resourceCulture);
            }
        }
        
        internal static string ChannelType_Quad {
            get {
                return ResourceManager.GetString("ChannelType_Quad", resourceCulture);
            }
        }
        
        internal static string ChannelType_Single {
            get {
                return ResourceManager.GetString("ChannelType_Single", resourceCulture);
            }
        }
        
        internal static string ConfigurationNode_AddChild_InvalidNode {
            get {
                return ResourceManager.GetString("ConfigurationNode_AddChild_InvalidNode", resourceCulture);
            }
        }
        
        internal static string ConfigurationNode_NULL_NAME {
            get {
                return ResourceManager.GetString("ConfigurationNode_NULL_NAME", resourceCulture);
            }
        }
        
        internal static string ConfigurationNode_Paste_InvalidObj {
            get {
                return ResourceManager.GetString("ConfigurationNode_Paste_InvalidObj", resourceCulture);
            }
        }
        
        internal static string ConfigurationNode_Paste_InvalidOper {
            get {
                return ResourceManager.GetString("ConfigurationNode_Paste_InvalidOper", resourceCulture);
            }
        }
        
        internal static string ConfigurationNode_Paste_InvalidSource {
            get {
                return ResourceManager.GetString("ConfigurationNode_Paste_InvalidSource", resourceCulture);
            }
        }
        
        internal static string ConfigurationNode_TOO_LONG_NAME {
            get {
                return ResourceManager.GetString("ConfigurationNode_TOO_LONG_NAME", resourceCulture);
            }
        }
        
        internal static string ConfigurationNodeHelper_ResolveReferences {
            get {
                return ResourceManager.GetString("ConfigurationNodeHelper_ResolveReferences", resourceCulture);
            }
        }
        
        internal static string DataDomain_Device {
            get {
                return ResourceManager.GetString("DataDomain_Device", resourceCulture);
            }
        }
        
        internal static string DataDomain_Machine {
            get {
                return ResourceManager.GetString("DataDomain_Machine", resourceCulture);
            }
        }
        
        internal static string DataDomain_System {
            get {
                return ResourceManager.GetString("DataDomain_System", resourceCulture);
            }
        }
        
        internal static string DataType_Cartesian {
            get {
                return ResourceManager.GetString("DataType_Cartesian", resourceCulture);
            }
        }
        
        internal static string DataType_Event {
            get {
                return ResourceManager.GetString("DataType_Event", resourceCulture);
            }
        }
        
        internal static string DataType_FrequencyLine {
            get {
                return ResourceManager.GetString("DataType_FrequencyLine", resourceCulture);
            }
        }
        
        internal static string DataType_Orbit {
            get {
                return ResourceManager.GetString("DataType_Orbit", resourceCulture);
            }
        }
        
        internal static string DataType_Phasor {
            get {
                return ResourceManager.GetString("DataType_Phasor", resourceCulture);
            }
        }
        
        internal static string DataType_Rotor {
            get {
                return ResourceManager.GetString("DataType_Rotor", resourceCulture);
            }
        }
        
        internal static string DataType_Scalar {
            get {
                return ResourceManager.GetString("DataType_Scalar", resourceCulture);
            }
        }
        
        internal static string DataType_Spectrum {
            get {
                return ResourceManager.GetString("DataType_Spectrum", resourceCulture);
            }
        }
        
        internal static string DataType_State {
            get {
                return ResourceManager.GetString("DataType_State", resourceCulture);
            }
        }
        
        internal static string DataType_Undefined {
            get {
                return ResourceManager.GetString("DataType_Undefined", resourceCulture);
            }
        }
        
        internal static string DataType_Vector {
            get {
                return ResourceManager.GetString("DataType_Vector", resourceCulture);
            }
        }
        
        internal static string DataType_Waveform {
            get {
                return ResourceManager.GetString("DataType_Waveform", resourceCulture);
            }
        }
        
        internal static string DataType_WaveformPoint {
            get {
                return ResourceManager.GetString("DataType_WaveformPoint", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Bit {
            get {
                return ResourceManager.GetString("DigitalDataType_Bit", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Byte {
            get {
                return ResourceManager.GetString("DigitalDataType_Byte", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Double {
            get {
                return ResourceManager.GetString("DigitalDataType_Double", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Int16 {
            get {
                return ResourceManager.GetString("DigitalDataType_Int16", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Int16Mpc4 {
            get {
                return ResourceManager.GetString("DigitalDataType_Int16Mpc4", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_DigitalMask16 {
            get {
                return ResourceManager.GetString("DigitalDataType_DigitalMask16", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Int24 {
            get {
                return ResourceManager.GetString("DigitalDataType_Int24", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Half {
            get {
                return ResourceManager.GetString("DigitalDataType_Half", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_AsciiString {
            get {
                return ResourceManager.GetString("DigitalDataType_AsciiString", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Real32MilStd1750A {
            get {
                return ResourceManager.GetString("DigitalDataType_Real32MilStd1750A", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_FixedPoint32 {
            get {
                return ResourceManager.GetString("DigitalDataType_FixedPoint32", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_FixedPoint24_8 {
            get {
                return ResourceManager.GetString("DigitalDataType_FixedPoint24_8", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_FixedPoint16 {
            get {
                return ResourceManager.GetString("DigitalDataType_FixedPoint16", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_FixedPoint8_24 {
            get {
                return ResourceManager.GetString("DigitalDataType_FixedPoint8_24", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Counter16SignedAnd15Bits {
            get {
                return ResourceManager.GetString("DigitalDataType_Counter16SignedAnd15Bits", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_UInt24 {
            get {
                return ResourceManager.GetString("DigitalDataType_UInt24", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Int32 {
            get {
                return ResourceManager.GetString("DigitalDataType_Int32", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Int64 {
            get {
                return ResourceManager.GetString("DigitalDataType_Int64", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_SByte {
            get {
                return ResourceManager.GetString("DigitalDataType_SByte", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_Single {
            get {
                return ResourceManager.GetString("DigitalDataType_Single", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_UInt16 {
            get {
                return ResourceManager.GetString("DigitalDataType_UInt16", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_UInt32 {
            get {
                return ResourceManager.GetString("DigitalDataType_UInt32", resourceCulture);
            }
        }
        
        internal static string DigitalDataType_UInt64 {
            get {
                return ResourceManager.GetString("DigitalDataType_UInt64", resourceCulture);
            }
        }
        
        internal static string Endianess_BigEndian {
            get {
                return ResourceManager.GetString("Endianess_BigEndian", resourceCulture);
            }
        }
        
        internal static string Endianess_LittleEndian {
            get {
                return ResourceManager.GetString("Endianess_LittleEndian", resourceCulture);
            }
        }
        
        internal static string LantariaEventLevel_Error {
            get {
                return ResourceManager.GetString("LantariaEventLevel_Error", resourceCulture);
            }
        }
        
        internal static string LantariaEventLevel_Information {
            get {
                return ResourceManager.GetString("LantariaEventLevel_Information", resourceCulture);
            }
        }
        
        internal static string LantariaEventLevel_Warning {
            get {
                return ResourceManager.GetString("LantariaEventLevel_Warning", resourceCulture);
            }
        }
        
        internal static string LantariaEventType_Alarm {
            get {
                return ResourceManager.GetString("LantariaEventType_Alarm", resourceCulture);
            }
        }
        
        internal static string LantariaEventType_DataDiagnostic {
            get {
                return ResourceManager.GetString("LantariaEventType_DataDiagnostic", resourceCulture);
            }
        }
        
        internal static string LantariaEventType_SystemGenerated {
            get {
                return ResourceManager.GetString("LantariaEventType_SystemGenerated", resourceCulture);
            }
        }
        
        internal static string LantariaEventType_UserGenerated {
            get {
                return ResourceManager.GetString("LantariaEventType_UserGenerated", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap LantariaServer {
            get {
                object obj = ResourceManager.GetObject("LantariaServer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LogicalOperation_Equal {
            get {
                return ResourceManager.GetString("LogicalOperation_Equal", resourceCulture);
            }
        }
        
        internal static string LogicalOperation_Less {
            get {
                return ResourceManager.GetString("LogicalOperation_Less", resourceCulture);
            }
        }
        
        internal static string LogicalOperation_LessOrEqual {
            get {
                return ResourceManager.GetString("LogicalOperation_LessOrEqual", resourceCulture);
            }
        }
        
        internal static string LogicalOperation_More {
            get {
                return ResourceManager.GetString("LogicalOperation_More", resourceCulture);
            }
        }
        
        internal static string LogicalOperation_MoreOrEqual {
            get {
                return ResourceManager.GetString("LogicalOperation_MoreOrEqual", resourceCulture);
            }
        }
        
        internal static string LogicalOperation_NotEqual {
            get {
                return ResourceManager.GetString("LogicalOperation_NotEqual", resourceCulture);
            }
        }
        
        internal static string ModbusMemorySpace_CoilDiscretes {
            get {
                return ResourceManager.GetString("ModbusMemorySpace_CoilDiscretes", resourceCulture);
            }
        }
        
        internal static string ModbusMemorySpace_HoldingRegisters {
            get {
                return ResourceManager.GetString("ModbusMemorySpace_HoldingRegisters", resourceCulture);
            }
        }
        
        internal static string ModbusMemorySpace_InputDiscretes {
            get {
                return ResourceManager.GetString("ModbusMemorySpace_InputDiscretes", resourceCulture);
            }
        }
        
        internal static string ModbusMemorySpace_InputRegisters {
            get {
                return ResourceManager.GetString("ModbusMemorySpace_InputRegisters", resourceCulture);
            }
        }
        
        internal static string ModbusSwapping_None {
            get {
                return ResourceManager.GetString("ModbusSwapping_None", resourceCulture);
            }
        }
        
        internal static string ModbusSwapping_SwapBytes {
            get {
                return ResourceManager.GetString("ModbusSwapping_SwapBytes", resourceCulture);
            }
        }
        
        internal static string ModbusSwapping_SwapBytesAndWords {
            get {
                return ResourceManager.GetString("ModbusSwapping_SwapBytesAndWords", resourceCulture);
            }
        }
        
        internal static string ModbusSwapping_SwapWords {
            get {
                return ResourceManager.GetString("ModbusSwapping_SwapWords", resourceCulture);
            }
        }
        
        internal static string ModbusType_Bit {
            get {
                return ResourceManager.GetString("ModbusType_Bit", resourceCulture);
            }
        }
        
        internal static string ModbusType_Byte {
            get {
                return ResourceManager.GetString("ModbusType_Byte", resourceCulture);
            }
        }
        
        internal static string ModbusType_Double {
            get {
                return ResourceManager.GetString("ModbusType_Double", resourceCulture);
            }
        }
        
        internal static string ModbusType_Int16 {
            get {
                return ResourceManager.GetString("ModbusType_Int16", resourceCulture);
            }
        }
        
        internal static string ModbusType_Int16ForCpumMpc4 {
            get {
                return ResourceManager.GetString("ModbusType_Int16ForCpumMpc4", resourceCulture);
            }
        }
        
        internal static string ModbusType_Int32 {
            get {
                return ResourceManager.GetString("ModbusType_Int32", resourceCulture);
            }
        }
        
        internal static string ModbusType_Int64 {
            get {
                return ResourceManager.GetString("ModbusType_Int64", resourceCulture);
            }
        }
        
        internal static string ModbusType_SByte {
            get {
                return ResourceManager.GetString("ModbusType_SByte", resourceCulture);
            }
        }
        
        internal static string ModbusType_Single {
            get {
                return ResourceManager.GetString("ModbusType_Single", resourceCulture);
            }
        }
        
        internal static string ModbusType_UInt16 {
            get {
                return ResourceManager.GetString("ModbusType_UInt16", resourceCulture);
            }
        }
        
        internal static string ModbusType_UInt32 {
            get {
                return ResourceManager.GetString("ModbusType_UInt32", resourceCulture);
            }
        }
        
        internal static string ModbusType_UInt64 {
            get {
                return ResourceManager.GetString("ModbusType_UInt64", resourceCulture);
            }
        }
        
        internal static string SamplingMode_FixedFrequency {
            get {
                return ResourceManager.GetString("SamplingMode_FixedFrequency", resourceCulture);
            }
        }
        
        internal static string SamplingMode_OrderTracked {
            get {
                return ResourceManager.GetString("SamplingMode_OrderTracked", resourceCulture);
            }
        }
        
        internal static string SerialTransmissionMode_Ascii {
            get {
                return ResourceManager.GetString("SerialTransmissionMode_Ascii", resourceCulture);
            }
        }
        
        internal static string SerialTransmissionMode_Rtu {
            get {
                return ResourceManager.GetString("SerialTransmissionMode_Rtu", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_NotApplicable_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_NotApplicable_Description", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_Severity0_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_Severity0_Description", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_Severity1_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_Severity1_Description", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_Severity2_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_Severity2_Description", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_Severity3_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_Severity3_Description", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_Severity4_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_Severity4_Description", resourceCulture);
            }
        }
        
        internal static string SeverityLevel_Unknown_Description {
            get {
                return ResourceManager.GetString("SeverityLevel_Unknown_Description", resourceCulture);
            }
        }
        
        internal static string UserId_Devices_IsNotSet {
            get {
                return ResourceManager.GetString("UserId_Devices_IsNotSet", resourceCulture);
            }
        }
        
        internal static string Vm600RackType_SlimLine {
            get {
                return ResourceManager.GetString("Vm600RackType_SlimLine", resourceCulture);
            }
        }
        
        internal static string Vm600RackType_System {
            get {
                return ResourceManager.GetString("Vm600RackType_System", resourceCulture);
            }
        }
        
        internal static string Word_Lines {
            get {
                return ResourceManager.GetString("Word_Lines", resourceCulture);
            }
        }
        
        internal static string Word_Points {
            get {
                return ResourceManager.GetString("Word_Points", resourceCulture);
            }
        }
    }
}
