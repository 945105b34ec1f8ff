/*
 * Supplies the tree nodes for Sil devices. Each network node it receives becomes a VMMon4g2SilNode
 * through the factory lambda passed to the base provider, and a Mpc4g2SilNetworkNodeProvider feeds
 * those network nodes. Initialize creates and hooks up that provider once, and Dispose releases
 * the base first and then the provider.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2SilProvider : VmProvider<Sil.VMMon4g2Sil.VMMon4g2SilNode, IMpc4g2NetworkNode>
    {
        #region Private fields

        /// <summary>
        /// Null until the first Initialize call; the null-conditional in Dispose covers a provider
        /// that was never initialized.
        /// </summary>
        private Mpc4g2SilNetworkNodeProvider _networkNodeProvider;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Mpc4g2SilProvider()
            : base(new Mpc4g2SilNodeType(), (networkNode, parentNode) => new Sil.VMMon4g2Sil.VMMon4g2SilNode(networkNode, parentNode))
        {
        }

        #endregion

        #region IProvider imlpementation

        /// <inheritdoc />
        public override void Initialize()
        {
            // The guard makes Initialize idempotent: a second call keeps the existing provider
            // instead of creating and registering another one.
            if (_networkNodeProvider == null)
            {
                _networkNodeProvider = new Mpc4g2SilNetworkNodeProvider();
                InitializeNetworkNodeProvider(_networkNodeProvider);
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            base.Dispose();
            _networkNodeProvider?.Dispose();
        }
        #endregion
    }
}
