/*
 * Data-access exception with the DbNotFound code and the resource message for a missing database.
 */
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    public class LantariaDataAccessLayerDbNotFoundException : LantariaDataAccessLayerException
    {
        public LantariaDataAccessLayerDbNotFoundException()
            : base(LantariaDataAccessLayerErrorCode.DbNotFound, Properties.Resources.Exception_DatabaseNotFound)
        {
        }
    }

}
