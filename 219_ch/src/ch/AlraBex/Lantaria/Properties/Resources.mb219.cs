#pragma warning disable
namespace ch.AlraBex.Lantaria.Properties
{
    public partial class Resources
    {
        public static string ModbusSwapping_None
        {
            get => ResourceManager.GetString("ModbusSwapping_None", resourceCulture);
        }

        public static string ModbusSwapping_SwapBytes
        {
            get => ResourceManager.GetString("ModbusSwapping_SwapBytes", resourceCulture);
        }

        public static string ModbusSwapping_SwapBytesAndWords
        {
            get => ResourceManager.GetString("ModbusSwapping_SwapBytesAndWords", resourceCulture);
        }

        public static string ModbusSwapping_SwapWords
        {
            get => ResourceManager.GetString("ModbusSwapping_SwapWords", resourceCulture);
        }

        public static string ModbusType_Bit
        {
            get => ResourceManager.GetString("ModbusType_Bit", resourceCulture);
        }

        public static string ModbusType_Byte
        {
            get => ResourceManager.GetString("ModbusType_Byte", resourceCulture);
        }

        public static string ModbusType_Double
        {
            get => ResourceManager.GetString("ModbusType_Double", resourceCulture);
        }

        public static string ModbusType_Int16
        {
            get => ResourceManager.GetString("ModbusType_Int16", resourceCulture);
        }

        public static string ModbusType_Int16ForCpumMpc4
        {
            get => ResourceManager.GetString("ModbusType_Int16ForCpumMpc4", resourceCulture);
        }

        public static string ModbusType_Int32
        {
            get => ResourceManager.GetString("ModbusType_Int32", resourceCulture);
        }

        public static string ModbusType_Int64
        {
            get => ResourceManager.GetString("ModbusType_Int64", resourceCulture);
        }

        public static string ModbusType_SByte
        {
            get => ResourceManager.GetString("ModbusType_SByte", resourceCulture);
        }

        public static string ModbusType_Single
        {
            get => ResourceManager.GetString("ModbusType_Single", resourceCulture);
        }

        public static string ModbusType_UInt16
        {
            get => ResourceManager.GetString("ModbusType_UInt16", resourceCulture);
        }

        public static string ModbusType_UInt32
        {
            get => ResourceManager.GetString("ModbusType_UInt32", resourceCulture);
        }

        public static string ModbusType_UInt64
        {
            get => ResourceManager.GetString("ModbusType_UInt64", resourceCulture);
        }

        public static string SerialModbusEncoding_Ascii
        {
            get => ResourceManager.GetString("SerialModbusEncoding_Ascii", resourceCulture);
        }

        public static string SerialModbusEncoding_Rtu
        {
            get => ResourceManager.GetString("SerialModbusEncoding_Rtu", resourceCulture);
        }
    }
}
