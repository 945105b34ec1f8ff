using System.Net;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    /// <summary>
    /// Single-device firmware upgrade that talks to the card's main service.
    /// </summary>
    internal class Mpc4g2StandardUpgradeFirmwareAction : AbstractMpc4g2UpgradeFirmwareAction
    {
        #region Construction and destruction

        public Mpc4g2StandardUpgradeFirmwareAction(Common.Mpc4g2StandardNode device)
            : base(device)
        {
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // The cast throws InvalidCastException for any node that is not an
            // Common.Mpc4g2StandardNode; the descriptor only creates this action for such nodes.
            return ((Common.Mpc4g2StandardNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        /// <inheritdoc />
        protected override IXnpMessageFactory GetMessageFactory()
        {
            // Replies are decoded with the MPC-4G2 response factory.
            return Mpc4g2MessageFactory.ResponseFactory;
        }

        #endregion
    }
}
