/*
 * Tries to create a driver for a device from a pairing identifier and application information,
 * returning success as a bool.
 */
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IDriverFactory
	{
		bool TryCreateDriver(IDevice device, out IDeviceDriver driver, Guid pairingIdentifier, string applicationInformation);
	}
}
