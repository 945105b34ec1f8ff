/*
 * Data-access exception tagged with the InvalidDsnDatabaseConnector code, whose message is a
 * resource format string filled with the given ODBC DSN. GetMessage is static because it runs
 * inside the base constructor call.
 */
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Exceptions
{
    public class LantariaDataAccessLayerInvalidDsnDatabaseConnectorException : LantariaDataAccessLayerException
    {
        public LantariaDataAccessLayerInvalidDsnDatabaseConnectorException(string odbcDsn) : base(LantariaDataAccessLayerErrorCode.InvalidDsnDatabaseConnector, GetMessage(odbcDsn))
        {
        }

        private static string GetMessage(string odbcDsn)
        {
            return string.Format(Properties.Resources.Exception_Database_InvalidDsnDatabaseConnector, odbcDsn);
        }
    }
}
