/*
 * Data-access exception with the TooManyConnections code and the resource message about the
 * exceeded connection limit.
 */
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    public class LantariaDataAccessLayerConnectionLimitExceededException : LantariaDataAccessLayerException
    {
        public LantariaDataAccessLayerConnectionLimitExceededException()
            : base(LantariaDataAccessLayerErrorCode.TooManyConnections, Properties.Resources.Exception_DatabaseConnectionLimitExceeded)
        {
        }
    }
}
