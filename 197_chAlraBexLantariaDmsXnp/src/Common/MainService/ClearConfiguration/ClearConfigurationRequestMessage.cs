/*
 * Builds the outgoing request for command 0x3005, with a zero status identifier and no sections.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.ClearConfiguration
{
    internal class ClearConfigurationRequestMessage : DmsMessage
    {
        public ClearConfigurationRequestMessage()
        {
            CommandResponseId = 0x3005;
            StatusId = 0x0000;
        }
    }
}
