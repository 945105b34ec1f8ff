/*
 * Clears the configuration of several network modules, one after another, over an Xnp TCP
 * connection. Subclasses supply the message factory and the endpoint of each node. For each
 * device, Execute checks reachability, connects, requests pairing and only then sends the clear
 * command. The first device that throws ends the loop, so devices before it stay cleared and later
 * ones are not contacted.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Xnp;
using XnpClearConfiguration = ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.ClearConfiguration.ClearConfiguration;
using XnpRequestPairing = ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing.RequestPairing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.ClearConfiguration
{
	internal abstract class ClearConfigurationNodeAction
    {
        private readonly IEnumerable<DmsModuleNode> _devices;

        protected ClearConfigurationNodeAction(IEnumerable<DmsModuleNode> devices)
        {
            _devices = devices;
        }

        protected abstract IXnpMessageFactory XnpMessageFactory { get; }

        protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

        public void Execute()
        {
            ClearModuleConfiguration(_devices);
        }

        private void ClearModuleConfiguration(IEnumerable<DmsModuleNode> devices)
        {
            foreach (var device in devices) { ClearModuleConfiguration(device); }
        }

        private void ClearModuleConfiguration(DmsModuleNode device)
        {
            if (!device.NetworkNode.MainService.IsReachable())
            {
                throw new InvalidOperationException("Module was not reachable over the network anymore. Is the cable still plugged in?");
            }

            // The socket is disposed when the method returns, including when pairing is refused
            // and the exception leaves.
            using var xnpSocket = new XnpTcpSocket(XnpMessageFactory);
            var endPoint = GetEndPoint(device);
            xnpSocket.Connect(endPoint);
            var comment = $"{Environment.MachineName}: {Environment.UserDomainName}.{Environment.UserName}";

            // The clear command is sent only after pairing succeeds; otherwise the comment the
            // module returns is appended to the exception text.
            if (!XnpRequestPairing.Execute(xnpSocket, comment, out var devicesPairingComment))
            {
                throw new InvalidOperationException("Can not perform 'ClearConfiguration' because the module is connected to another client: " + devicesPairingComment);
            }
            XnpClearConfiguration.Execute(xnpSocket);
        }
    }
}
