/*
 * Builds the payload-free request for the protection configuration, carrying only the command id
 * and a zero status.
 */
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class GetProtectionConfigurationRequest : XnpMessage
    {
        public GetProtectionConfigurationRequest()
        {
            CommandResponseId = ( ushort )CommandId.GetProtectionConfiguration;
            StatusId = 0;
        }
    }
}
