/*
 * Adapts the shared NTP configuration action to Standard devices by supplying, for each node, the
 * endpoint of its main service and the response message factory used to talk to it.
 */
using System.Net;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    /// <summary>
    /// NTP settings applied to several devices at once; every entry must be an
    /// Common.Mpc4g2StandardNode.
    /// </summary>
    internal class Mpc4g2StandardNtpConfigurationAction : global::NtpConfigurationAction
    {
        #region Construction and destruction

        public Mpc4g2StandardNtpConfigurationAction(ISystemManagerNode[] devices)
            : base(devices)
        {
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Picks the first endpoint of the main service that responds; the cast throws
            // InvalidCastException for a node of any other type.
            return ((Common.Mpc4g2StandardNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        /// <inheritdoc />
        protected override IXnpMessageFactory GetMessageFactory()
        {
            // Every node gets the same response factory as the other Standard actions.
            return Mpc4g2MessageFactory.ResponseFactory;
        }

        #endregion
    }
}
