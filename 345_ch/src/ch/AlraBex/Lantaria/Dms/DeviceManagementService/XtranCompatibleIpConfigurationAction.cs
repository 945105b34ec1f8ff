/*
 * Reads and writes the IP configuration of an XstatModuleNode using the Xtran UDP
 * system-configuration get and set commands rather than the Xmsi ones. Every call opens its own
 * XnpUdpSocket on the response factory and disposes it after one command. The device serial number
 * and service port are taken from the base-class helpers.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService;
using ch.AlraBex.Lantaria.Xnp;
using GetIpConfigurationCommand = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService.GetIpConfiguration.GetIpConfiguration;
using SetIpConfigurationCommand = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.UdpSysConfigService.SetIpConfiguration.SetIpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal class XtranCompatibleIpConfigurationAction : UdpIpConfigurationAction
    {
        public XtranCompatibleIpConfigurationAction(XstatModuleNode device) : base(device) { }

        protected override XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode node)
        {
            using (XnpUdpSocket xnpUdpSocket = new XnpUdpSocket(GetXnpMessageFactory()))
            {
                // Must be set before Execute for it to affect the exchange.
                xnpUdpSocket.IgnoreUnexpectedAnswer = true;

                // The casts throw unless the node is a DmsModuleNode. GetPort raises
                // NotSupportedException for an unreachable service, and the using block still
                // disposes the socket.
                return GetIpConfigurationCommand.Execute(xnpUdpSocket, GetDeviceSerialNumber((DmsModuleNode)node), GetPort((DmsModuleNode)node));
            }
        }

        protected override void SetIpConfiguration(ISystemManagerNode node, XnpDeviceIpConfiguration configuration)
        {
            using (XnpUdpSocket xnpUdpSocket = new XnpUdpSocket(GetXnpMessageFactory()))
            {
                xnpUdpSocket.IgnoreUnexpectedAnswer = true;

                SetIpConfigurationCommand.Execute(xnpUdpSocket, GetDeviceSerialNumber((DmsModuleNode)node), configuration, GetPort((DmsModuleNode)node));
            }
        }
        protected override IXnpMessageFactory GetXnpMessageFactory()
        {
            return MessageFactory.ResponseFactory;
        }
    }
}
