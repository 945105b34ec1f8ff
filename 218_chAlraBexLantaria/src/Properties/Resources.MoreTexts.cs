#pragma warning disable
namespace ch.AlraBex.Lantaria.Properties
{
    public partial class Resources
    {
        public static string BaseName_Keyword
        {
            get => ResourceManager.GetString("BaseName_Keyword", resourceCulture);
        }

        public static string ErrBitFilled
        {
            get => ResourceManager.GetString("ErrBitFilled", resourceCulture);
        }

        public static string ErrBitNumberNotPossible
        {
            get => ResourceManager.GetString("ErrBitNumberNotPossible", resourceCulture);
        }

        public static string FormatNameValueXML
        {
            get => ResourceManager.GetString("FormatNameValueXML", resourceCulture);
        }

        public static string HeaderComputer
        {
            get => ResourceManager.GetString("HeaderComputer", resourceCulture);
        }

        public static string HeaderDate
        {
            get => ResourceManager.GetString("HeaderDate", resourceCulture);
        }

        public static string HeaderLantariaRevision
        {
            get => ResourceManager.GetString("HeaderLantariaRevision", resourceCulture);
        }

        public static string HeaderVersion
        {
            get => ResourceManager.GetString("HeaderVersion", resourceCulture);
        }

        public static string InternalIndex_Keyword
        {
            get => ResourceManager.GetString("InternalIndex_Keyword", resourceCulture);
        }

        public static string MODBUS_STATES_GROUP_BaseName
        {
            get => ResourceManager.GetString("MODBUS_STATES_GROUP_BaseName", resourceCulture);
        }

        public static string MODBUS_STATE_ENTITY_BaseName
        {
            get => ResourceManager.GetString("MODBUS_STATE_ENTITY_BaseName", resourceCulture);
        }

        public static string ModbusImport_StatesGroup_StateEntityNotUnique
        {
            get => ResourceManager.GetString("ModbusImport_StatesGroup_StateEntityNotUnique", resourceCulture);
        }

        public static string ModbusQualitySeverity_AlreadyExistant
        {
            get => ResourceManager.GetString("ModbusQualitySeverity_AlreadyExistant", resourceCulture);
        }

        public static string Multi_Name_Pattern
        {
            get => ResourceManager.GetString("Multi_Name_Pattern", resourceCulture);
        }

        public static string LantariaApplicationLoggerName
        {
            get => ResourceManager.GetString("LantariaApplicationLoggerName", resourceCulture);
        }
    }
}
