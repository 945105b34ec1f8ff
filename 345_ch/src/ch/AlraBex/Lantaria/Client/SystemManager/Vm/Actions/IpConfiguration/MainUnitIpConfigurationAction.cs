/*
 * Reads and writes a XmsiModuleNode's IP configuration over UDP with the Xmsi UdpSysConfigService
 * get and set commands rather than the Xtran ones. Every call opens a new XnpUdpSocket from the
 * Xmsi response factory and sets it to ignore unexpected answers. It then runs a single command
 * addressed by the node's serial number and the port found by the base class, and disposes the
 * socket when the using block exits.
 */
using ch.AlraBex.Lantaria.Xnp;

using GetIpConfigurationCommand = ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.UdpSysConfigService.GetIpConfiguration.GetIpConfiguration;
using SetIpConfigurationCommand = ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.UdpSysConfigService.SetIpConfiguration.SetIpConfiguration;
using UdpSysConfigService = ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.UdpSysConfigService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   internal class MainUnitIpConfigurationAction : XnpIpConfigurationAction
   {
      public MainUnitIpConfigurationAction(XmsiModuleNode device) : base(device)
      {
      }

      #region IIpConfigurationAction Members

      protected override XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode node)
      {
         using (var socket = new XnpUdpSocket(GetXnpMessageFactory()))
         {
            socket.IgnoreUnexpectedAnswer = true;
            return GetIpConfigurationCommand.Execute(socket, GetDeviceSerialNumber((DmsModuleNode)node), GetPort((DmsModuleNode)node));
         }
      }

      protected override void SetIpConfiguration(ISystemManagerNode node, XnpDeviceIpConfiguration configuration)
      {
         using (var socket = new XnpUdpSocket(GetXnpMessageFactory()))
         {
            socket.IgnoreUnexpectedAnswer = true;
            // If the system configuration service is not reachable, GetPort throws
            // NotSupportedException and the configuration is never passed to Execute.
            SetIpConfigurationCommand.Execute(socket, GetDeviceSerialNumber((DmsModuleNode)node), configuration, GetPort((DmsModuleNode)node));
         }
      }

      protected override IXnpMessageFactory GetXnpMessageFactory()
      {
         return UdpSysConfigService.MessageFactory.ResponseFactory;
      }

      #endregion
   }
}
