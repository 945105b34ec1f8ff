/*
 * Data-access exception with the InvalidUserIdOrPassword code and a fixed resource message for
 * rejected credentials.
 */
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    public class LantariaDataAccessLayerAuthenticationException : LantariaDataAccessLayerException 
    {
        public LantariaDataAccessLayerAuthenticationException()
            : base(LantariaDataAccessLayerErrorCode.InvalidUserIdOrPassword, Properties.Resources.Exception_DatabaseInvalidUserIdOrPassword)
        {
        }
    }
}
