/*
 * Adapts the generic VM provider to standard Mpc4g2 nodes. The base class receives the node type
 * and a factory that builds each node from a network node and its parent. Initialize creates one
 * network node provider and hands it to the base, and Dispose releases it after base disposal.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600
{
    class VmProvider : ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers.VmProvider<Mpc4g2.Common.Mpc4g2StandardNode, IMpc4g2NetworkNode>
    {
        private Mpc4g2StandardNetworkNodeProvider _networkNodeProvider;

        #region constructor(s)

        /// <summary>
        /// Class constructor
        /// </summary>
        public VmProvider()
            : base(new Mpc4g2.Mpc4g2Standard.UI.Mpc4g2StandardNodeType(), 
            (networkNode, parentNode) => new Mpc4g2.Common.Mpc4g2StandardNode(networkNode, parentNode))
        { }

        #endregion


        #region interface implementation

        #region VmTypeProvider

        public override void Initialize()
        {
            // The null check means repeated Initialize calls create and register only one
            // provider.
            if (_networkNodeProvider == null)
            {
                _networkNodeProvider = new Mpc4g2StandardNetworkNodeProvider();

                InitializeNetworkNodeProvider(_networkNodeProvider);
            }
        }
        #endregion
        #region Disposable

        public override void Dispose()
        {
            base.Dispose();

            // The null-conditional covers disposal without a prior Initialize.
            _networkNodeProvider?.Dispose();
        }

        #endregion
        #endregion // interface implementation
    }
}
