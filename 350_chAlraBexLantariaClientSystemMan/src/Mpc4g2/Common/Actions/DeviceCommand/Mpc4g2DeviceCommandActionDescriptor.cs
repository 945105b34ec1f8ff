using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand
{
    /// <summary>
    /// Sends one command to the selected MPC4g2 module after the user has confirmed it or given its value.
    /// </summary>
    public abstract class Mpc4g2DeviceCommandActionDescriptor : BaseActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2DeviceCommandActionDescriptor));

        public override Image Icon
        {
            get
            {
                var icon = DeviceCommandResources.DeviceCommandIcon;
                icon.MakeTransparent(icon.GetPixel(0, 0));
                return icon;
            }
        }

        public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;

        protected abstract string ConfirmationText { get; }

        protected abstract string SuccessText { get; }

        protected Mpc4g2DeviceCommandActionDescriptor(string identifier)
            : base(identifier)
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            var node = ExtractNode<IMpc4g2DeviceNode>(nodes);
            if (node == null || !Confirm(owner, node))
            {
                return;
            }

            try
            {
                ExecuteCommand(node);
                LantariaMessageBox.ShowInformation(owner, Text, string.Format(SuccessText, node.Text));
            }
            catch (XnpException ex)
            {
                _logger.Error(ex, "{0} failed on {1}", Identifier, node.Text);
                LantariaMessageBox.ShowError(owner, ex);
            }
        }

        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
        {
            return base.IsAuthorized(selectedNodes) && selectedNodes.All(node => node is IMpc4g2DeviceNode);
        }

        protected virtual bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            return LantariaMessageBox.ShowQuestionYesNo(owner, Text, string.Format(ConfirmationText, node.Text)) == DialogResult.Yes;
        }

        protected abstract void ExecuteCommand(IMpc4g2DeviceNode node);

        protected static bool TryAskValue(IWin32Window owner, string title, string value, string validExpression, out string result)
        {
            using (var dialog = new RenameDialog(value, validExpression, DeviceCommandResources.InvalidValue) { Text = title })
            {
                result = dialog.ShowDialog(owner) == DialogResult.OK ? dialog.Name : null;
                return result != null;
            }
        }

        protected static void ExecuteOnMainService(IMpc4g2DeviceNode node, Action<XnpTcpSocket> command)
        {
            ExecuteOnService(node, node.NetworkNode.MainService, socket =>
            {
                var comments = $"Requested from {Environment.MachineName}, user {Environment.UserDomainName}\\{Environment.UserName}";
                if (!RequestPairing.Execute(socket, comments, out var alreadyPairedWith))
                {
                    throw new XnpException(XnpErrorCode.Failure, string.Format(DeviceCommandResources.PairingRejected, node.Text, alreadyPairedWith));
                }
                command(socket);
            });
        }

        protected static void ExecuteOnAuxiliaryService(IMpc4g2DeviceNode node, Action<XnpTcpSocket> command)
        {
            ExecuteOnService(node, node.NetworkNode.AuxiliaryTcpService, command);
        }

        protected static void ExecuteOnSysConfigUdpService(IMpc4g2DeviceNode node, Action<XnpUdpSocket, int> command)
        {
            using (var udpSocket = new XnpUdpSocket(ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.MessageFactory.ResponseFactory) { IgnoreUnexpectedAnswer = true })
            {
                command(udpSocket, node.NetworkNode.SysConfigUdpService.EndPoints.First().Port);
            }
        }

        private static void ExecuteOnService(IMpc4g2DeviceNode node, IMpc4g2NetworkNodeService service, Action<XnpTcpSocket> command)
        {
            var endPoint = service.EndPoints.GetFirstRespondingEndPoint();
            if (endPoint == null)
            {
                throw new XnpException(XnpErrorCode.ConnectionRefused, string.Format(DeviceCommandResources.ConnectionRefused, node.Text));
            }

            var socket = new XnpTcpSocket(Mpc4g2MessageFactory.ResponseFactory);
            try
            {
                socket.Connect(endPoint);
                command(socket);
            }
            finally
            {
                socket.Disconnect(false);
            }
        }
    }
}
