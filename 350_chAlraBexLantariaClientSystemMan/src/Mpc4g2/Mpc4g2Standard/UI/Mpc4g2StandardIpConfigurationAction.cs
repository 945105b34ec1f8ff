/*
 * Reads and writes a Standard device's IP configuration over UDP. Each call opens its own
 * XnpUdpSocket built with the response message factory. It then sends one CPU system-config
 * command addressed by the device's serial number and port. The using block disposes the socket
 * when the command returns or throws, so a read and a write never share a socket.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardIpConfigurationAction
        : AbstractMpc4g2IpConfigurationAction<Common.Mpc4g2StandardNode>
    {
        #region Construction and destruction

        public Mpc4g2StandardIpConfigurationAction(Common.Mpc4g2StandardNode node)
            : base(node)
        {
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode node)
        {
            // The socket is told to ignore unexpected answers, and both casts throw
            // InvalidCastException for a node that is not a Common.Mpc4g2StandardNode.
            using (var udpSocket = new XnpUdpSocket(GetXnpMessageFactory()) { IgnoreUnexpectedAnswer = true })
            {
                return ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.GetIpConfiguration.GetIpConfiguration.Execute(udpSocket, GetDeviceSerialNumber((Common.Mpc4g2StandardNode)node), GetPort((Common.Mpc4g2StandardNode)node));
            }
        }

        /// <inheritdoc />
        protected override void SetIpConfiguration(ISystemManagerNode node, XnpDeviceIpConfiguration configuration)
        {
            using (var udpSocket = new XnpUdpSocket(GetXnpMessageFactory()) { IgnoreUnexpectedAnswer = true })
            {
                // Uses the same socket setup as the read; the configuration object is handed to
                // the command as given, together with serial number and port.
                ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.SetIpConfiguration.SetIpConfiguration.Execute(udpSocket, GetDeviceSerialNumber((Common.Mpc4g2StandardNode)node), configuration, GetPort((Common.Mpc4g2StandardNode)node));
            }
        }

        /// <inheritdoc />
        protected override IXnpMessageFactory GetXnpMessageFactory()
        {
            return Mpc4g2MessageFactory.ResponseFactory;
        }

        #endregion
    }
}
