using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2
{
    internal abstract class AbstractMpc4g2IpConfigurationAction<TDeviceNode> : IpConfigurationAction where TDeviceNode : IMpc4g2DeviceNode
    {
        protected abstract IXnpMessageFactory GetXnpMessageFactory();

        protected AbstractMpc4g2IpConfigurationAction(TDeviceNode node)
            : base(node)
        {
        }

        protected virtual int GetPort(TDeviceNode node)
        {
            if (!node.NetworkNode.SysConfigUdpService.IsReachable())
            {
                throw new NotSupportedException();
            }
            return node.NetworkNode.SysConfigUdpService.EndPoints.First().Port;
        }

        protected virtual string GetDeviceSerialNumber(TDeviceNode node)
        {
            return node.NetworkNode.SerialNumber;
        }
    }
}
