/*
 * Builds the debug info request with command id 0x3004, the same id that
 * GetDebugInfoResponseMessage sets on its responses.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.AuxiliaryService
{
	public class GetDebugInfoRequestMessage : XnpMessage
	{
		public GetDebugInfoRequestMessage()
		{
			CommandResponseId = 0x3004;

			// No Status Id for Request messages
			StatusId = 0x0;
		}
	}
}
