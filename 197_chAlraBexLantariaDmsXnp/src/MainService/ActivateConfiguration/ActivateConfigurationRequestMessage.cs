/*
 * Builds the outgoing request for command 0x3003, with a zero status identifier and no sections
 * attached.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateConfiguration
{
    internal class ActivateConfigurationRequestMessage : DmsMessage
    {
        public ActivateConfigurationRequestMessage()
        {
            CommandResponseId = 0x3003;
            StatusId = 0x0000;
        }
    }
}
