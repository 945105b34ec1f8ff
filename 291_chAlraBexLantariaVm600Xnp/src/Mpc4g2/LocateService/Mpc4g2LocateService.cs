/*
 * Asks a device to locate itself through the connector that its registered factory creates, and
 * reports the outcome as a localized message. A device without a factory is a usage error and
 * throws, while any failure during locating is logged and returned as false with the "didn't
 * respond" text.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.LocateService
{
    public class Mpc4g2LocateService : IXnpDeviceLocateService
    {

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2LocateService));

        public bool TryLocateDevice(IConnectableDevice connectableDevice, out string message)
        {
            if (!DeviceConnectorFactoryManager.TryGetFactory(connectableDevice, out var factory))
            {
                throw new InvalidOperationException(Lantaria.Vm600.Xnp.Resources.TryingToLocateANonXnpDevice);
            }

            try
            {
                    factory.CreateDeviceConnector().Locate(connectableDevice);
                message = Localization.Clients.Configurators.NetworkSettings.BlinkSuccessful;
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                message = Localization.Clients.Configurators.NetworkSettings.DidntRespond;
                return false;
            }
        }
    }
}
