/*
 * Sends a split configuration to the device to be stored and activated. The hash computed by the
 * request object is returned through the out parameter. The last response's status decides the
 * outcome: success returns, an invalid target becomes an ArgumentException carrying the device's
 * message, a busy EEPROM becomes a busy XnpException, and any other status is reported as
 * unexpected.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	public static class SetAndActivateProtectionConfiguration
	{
		public static void Execute( IXnpSocket tcpSocket, DeviceSplitConfigurationInfo deviceConfiguration, [SuppressMessage( "", "CA1720" )] out string cymeDorConfigurationHash )
		{
			SetAndActivateProtectionConfigurationRequest setAndActivateProtectionConfigurationRequest = new(deviceConfiguration);
			// The hash comes from the request built out of the configuration, not from the
			// device's answer.
			cymeDorConfigurationHash = setAndActivateProtectionConfigurationRequest.CymeDorConfigurationHash;
			var responses = tcpSocket.ExecuteRequestWithMultipleResponses<SetAndActivateProtectionConfigurationResponse>( setAndActivateProtectionConfigurationRequest );
			ushort statusId = responses.Last().StatusId;
			switch (statusId)
			{
				default:
					throw new XnpException( XnpErrorCode.UnexpectedAnswer, @"Unexpected return status from MPC4: " + responses[responses.Count - 1].StatusId );
				case (int) XnpSuccessStatus.SUCCESS:
					// No error just return
					return;
				case (int) XnpErrorStatus.SET_AND_ACTIVATE_PROTECTION_CONFIG_ERROR_INVALID_TARGET_SYSTEM_APPLICATION:
					// InvalidConfigurationMessage is read only in this branch, because its getter
					// throws for every other status.
					throw new ArgumentException( @"The configuration : " + responses.Last().InvalidConfigurationMessage + @" is not valid for this target system or application and cannot be activated. Please check that the file you are activating is the appropriate one for the software loaded on the target system controller. ");
				case (int) XnpErrorStatus.SET_AND_ACTIVATE_PROTECTION_CONFIG_ERROR_EEPROM_BUSY:
					throw new XnpException( XnpErrorCode.XNP_E_DEVICE_BUSY, @"Xnp: Cannot  store and activate protection configuration as EEPROM is busy." );
			}
		}
	}
}
