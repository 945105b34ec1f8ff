/*
 * Gives a XstatModuleNode the UDP get and set path for IP configuration, with a fresh XnpUdpSocket
 * for each call that is disposed when the using block ends. The socket is built from the Xtran
 * UdpSysConfigService response factory returned by GetXnpMessageFactory, so requests and replies
 * use the Xtran message set. The target unit is picked by serial number, and the port comes from
 * the base class.
 */
using ch.AlraBex.Lantaria.Xnp;

using GetIpConfigurationCommand = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService.GetIpConfiguration.GetIpConfiguration;
using SetIpConfigurationCommand = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService.SetIpConfiguration.SetIpConfiguration;
using UdpSysConfigService = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
   /// <summary>
   /// XstatModuleNode IP configuration, using the same Xtran commands as Device.
   /// </summary>
   internal class DeviceIpConfigurationAction2 : XnpIpConfigurationAction
   {
      public DeviceIpConfigurationAction2(XstatModuleNode device) : base(device)
      {
      }

      #region IIpConfigurationAction Members

      protected override XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode node)
      {
         using (var socket = new XnpUdpSocket(GetXnpMessageFactory()))
         {
            socket.IgnoreUnexpectedAnswer = true;
            // The node must be a DmsModuleNode; the serial number selects the unit.
            return GetIpConfigurationCommand.Execute(socket, GetDeviceSerialNumber((DmsModuleNode)node), GetPort((DmsModuleNode)node));
         }
      }

      protected override void SetIpConfiguration(ISystemManagerNode node, XnpDeviceIpConfiguration configuration)
      {
         using (var socket = new XnpUdpSocket(GetXnpMessageFactory()))
         {
            socket.IgnoreUnexpectedAnswer = true;
            // The configuration is sent as given; if the system configuration service is not
            // reachable, GetPort throws NotSupportedException before Execute is called.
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
