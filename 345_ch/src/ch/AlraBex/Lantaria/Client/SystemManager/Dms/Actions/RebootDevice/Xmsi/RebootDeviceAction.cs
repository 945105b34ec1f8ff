/*
 * Reboots a set of modules one at a time over Xnp TCP. For each module it first checks that the
 * main service is reachable, then connects with the subclass's message factory and endpoint. It
 * requests pairing with a description of the local machine, domain and user, and only then sends
 * the reboot. The first module that is unreachable or paired elsewhere throws
 * InvalidOperationException, so the modules after it are not rebooted.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.Reboot;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.RebootDevice.Xmsi
{
    internal abstract class RebootDeviceAction
    {
        /// <summary>
        /// Passed unchanged to Reboot.Execute for every module.
        /// </summary>
        private const byte NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT = 20;

        private readonly IEnumerable<FirmwareUpgradeModuleInfo> _devices;

        protected abstract IXnpMessageFactory XnpMessageFactory { get; }

        protected abstract System.Net.IPEndPoint GetEndPoint(ISystemManagerNode node);

        protected RebootDeviceAction(IEnumerable<FirmwareUpgradeModuleInfo> devices)
        {
            this._devices = devices;
        }

        #region Methods

        public void Execute()
        {
            this.RebootCards(this._devices);
        }

        private void RebootCards(IEnumerable<FirmwareUpgradeModuleInfo> devices)
        {
            foreach(var device in devices)
            {
                this.RebootDevice(device);
            }
        }

        private void RebootDevice(FirmwareUpgradeModuleInfo device)
        {
            if (!((NetworkNodeService)device.NetworkNode.MainService).IsReachable())
            {
                throw new System.InvalidOperationException("You cannot reboot this card because it's not accessible, please check its connection state.");
            }

            using (var socket = new XnpTcpSocket(this.XnpMessageFactory))
            {
                var endpoint = this.GetEndPoint(device);
                socket.Connect(endpoint);

                string containerPublicName;
                // When pairing is refused, the out value names the current pair holder and is
                // placed in the error message.
                if (!RequestPairing.Execute(socket, $"SystemManager - Machine: {Environment.MachineName}, Domain: {Environment.UserDomainName}, User: {Environment.UserName}", out containerPublicName))
                {
                    throw new System.InvalidOperationException("You cannot reboot this cars because it's paired to " + containerPublicName);
                }
                // The reboot is sent on the same connection that holds the pairing, and the socket
                // is disposed right after.
                Reboot.Execute(socket, NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT);
            }
        }
        #endregion
    }
}
