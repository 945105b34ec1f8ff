/*
 * Builds the firmware version request with command id 0x5001, which
 * GetFirmwareVersionResponseMessage also sets before parsing the reply into XnpDeviceVersions.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetFirmwareVersion
{
	public class GetFirmwareVersionRequestMessage : XnpMessage
	{
		public GetFirmwareVersionRequestMessage()
		{
			CommandResponseId = 0x5001;

			// No Status Id for Request messages
			StatusId = 0x0;
		}
	}
}
