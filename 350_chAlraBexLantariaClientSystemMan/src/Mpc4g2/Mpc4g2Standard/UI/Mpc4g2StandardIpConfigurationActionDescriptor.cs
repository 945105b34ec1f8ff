/*
 * Offers the "IP configuration" action for Standard nodes and builds a new
 * Mpc4g2StandardIpConfigurationAction for each node it is asked about.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
    {
        #region Construction and destruction

        public Mpc4g2StandardIpConfigurationActionDescriptor()
            : base("IP configuration")
        {
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
        {
            // Casting here makes a node of the wrong type fail with InvalidCastException before
            // any network traffic starts.
            return new Mpc4g2StandardIpConfigurationAction((Common.Mpc4g2StandardNode)node);
        }

        #endregion
    }
}
