/*
 * Drives a parallel firmware upgrade of Standard devices through the shared
 * FirmwareUpgradeManager. The constructor fixes the accepted firmware device types, the main
 * service type and a logger named after this class. The overrides supply the response message
 * factory, a new Standard network node provider on each call, identifiers built from serial
 * numbers, and a power-up check. That check reads the device status over the socket the base hands
 * in.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardParallelUpgradeFirmwareAction : global::Vm600.Mpc4g2.Actions.FirmwareUpgrade.FirmwareUpgradeManager<Common.Mpc4g2StandardNode>
    {
        public Mpc4g2StandardParallelUpgradeFirmwareAction(System.Collections.Generic.IEnumerable<Common.Mpc4g2StandardNode> deviceNodes)
            : base(deviceNodes, new[] { ch.AlraBex.Lantaria.Firmware.Mpc4g2DeviceType.Mpc4g2Standard, ch.AlraBex.Lantaria.Firmware.Mpc4g2DeviceType.Mpc4g2StandardRecovery }, Mpc4g2StandardNetworkNode.MainServiceType, LoggerProvider.GetLogger(nameof(Mpc4g2StandardParallelUpgradeFirmwareAction)))
        {
        }

        #region Protected properties

        /// <inheritdoc />
        protected override IXnpMessageFactory XnpMessageFactory
        {
            get { return Mpc4g2MessageFactory.ResponseFactory; }
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override NetworkNodeProvider<IMpc4g2NetworkNode> GetNetworkNodeProvider()
        {
            return new Mpc4g2StandardNetworkNodeProvider();
        }

        /// <inheritdoc />
        protected override INetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber)
        {
            return new Mpc4g2StandardNetworkNodeIdentifier(serialNumber);
        }

        /// <inheritdoc />
        protected override bool IsDevicePoweredUp(IXnpSocket socket, string serialNumber)
        {
            try
            {
                using (var deviceInfoGetter = new Mpc4g2StandardDeviceInfoGetter(socket, serialNumber))
                {
                    var status = deviceInfoGetter.ReadStatus();
                    // Powered up means a known operating mode: the status must be neither Unknown
                    // nor the raw value 255, so a raw 255 returns false.
                    return status.OperatingMode != Mpc4g2OperatingMode.Unknown && (int)status.OperatingMode != 255;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure to create the getter or read the status is logged as a warning and
                // reported as not powered up instead of being thrown.
                _logger.Warning(ex, "Could not read the device status");
            }
            return false;
        }

        #endregion
    }
}
