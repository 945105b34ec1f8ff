/*
 * Gives the key and value column positions of a general information CSV line, and the key names
 * that such lines are looked up by.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public static class GeneralInformationCsvTransferablePackageDefinition
    {
        public const int CONFIGKEY_INDEX = 0;
        public const int CONFIGVALUE_INDEX = 1;

        public const string LAST_KNOWN_SERVER_TIME_KEY_NAME = "LastKnownServerTime";
        public const string TIMEZONE_KEY_NAME = "CurrentTimeZone";
        public const string CONFIGURATON_IDENTIFIER_KEY_NAME = "ConfigurationIdentifier";
    }
}
