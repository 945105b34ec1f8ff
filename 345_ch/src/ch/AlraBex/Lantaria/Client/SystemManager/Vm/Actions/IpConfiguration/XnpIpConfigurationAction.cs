/*
 * Serves as the base for the UDP IP configuration actions: subclasses supply the message factory,
 * and the shared helpers look up the target's serial number and port from its network node.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   internal abstract class XnpIpConfigurationAction : IpConfigurationAction
   {
      protected XnpIpConfigurationAction(ISystemManagerNode node) : base(node)
      {
      }

      protected abstract IXnpMessageFactory GetXnpMessageFactory();

      protected virtual int GetPort(DmsModuleNode device)
      {
         if (!device.NetworkNode.SysConfigUdpService.IsReachable())
         {
            throw new NotSupportedException("The system configuration service is not reachable.");
         }
         // Only the port of the first end point is used; First throws InvalidOperationException
         // when the service lists no end points.
         return device.NetworkNode.SysConfigUdpService.EndPoints.First().Port;
      }

      protected virtual string GetDeviceSerialNumber(DmsModuleNode device)
      {
         return device.NetworkNode.SerialNumber;
      }
   }
}
