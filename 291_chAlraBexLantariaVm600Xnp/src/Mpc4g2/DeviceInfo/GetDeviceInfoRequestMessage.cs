/*
 * Builds the device info request with command id 0x0000, the same id that
 * GetDeviceInfoResponseMessage answers with; GetDeviceInfo uses the parameterless constructor.
 */
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo
{
	internal class GetDeviceInfoRequestMessage : XnpMessage
	{
		public GetDeviceInfoRequestMessage()
		{
			CommandResponseId = 0x0000;

			// No Status Id for Request messages
			StatusId = 0x0;
		}

		public GetDeviceInfoRequestMessage(string serialNumber)
		{
			CommandResponseId = 0x0000;
			StatusId = 0x0;
		}
	}
}
