/*
 * Base for IP-configuration actions that address a module's UDP system-configuration service by
 * serial number and port. Each subclass supplies its own message factory.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal abstract class UdpIpConfigurationAction : IpConfigurationAction
    {
        protected abstract IXnpMessageFactory GetXnpMessageFactory();

        protected UdpIpConfigurationAction(ISystemManagerNode node) : base(node) { }

        protected virtual int GetPort(DmsModuleNode node)
        {
            // Reachability is checked first, so an unreachable service fails with
            // NotSupportedException before any endpoint is read.
            if (!node.NetworkNode.SysConfigUdpService.IsReachable())
            {
                throw new NotSupportedException(ProtectedStrings.Get(25786));
            }

            // Only the first endpoint's port is used. First throws InvalidOperationException if
            // the list is empty.
            return node.NetworkNode.SysConfigUdpService.EndPoints.First().Port;
        }
        protected virtual string GetDeviceSerialNumber(DmsModuleNode node)
        {
            return node.NetworkNode.SerialNumber;
        }
    }
}
