/*
 * Fetches diagnostics info from a Standard device. It marks the action as password protected and
 * points it at the device's auxiliary TCP service instead of its main service.
 */
using System.Net;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardSaveDiagnosticsInfoAction : Common.Actions.GetDiagnosticsInfo.GetMpc4g2DiagnosticsInfoAction
    {
        #region Construction and destruction

        public Mpc4g2StandardSaveDiagnosticsInfoAction(Common.Mpc4g2StandardNode device)
            : base(device)
        {
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        public override bool IsPasswordProtected
        {
            // Always true, whatever the state of the device.
            get { return true; }
        }

        protected override IPEndPoint GetEndPoint(IMpc4g2DeviceNode node)
        {
            // No cast is needed because the node arrives as IMpc4g2DeviceNode; the first
            // responding auxiliary TCP endpoint is used.
            return node.NetworkNode.AuxiliaryTcpService.EndPoints.GetFirstRespondingEndPoint();
        }

        /// <inheritdoc />
        protected override IXnpMessageFactory GetMessageFactory()
        {
            return Mpc4g2MessageFactory.ResponseFactory;
        }

        #endregion
    }
}
