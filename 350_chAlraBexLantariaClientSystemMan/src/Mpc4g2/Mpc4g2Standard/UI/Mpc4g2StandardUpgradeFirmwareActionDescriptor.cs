/*
 * Offers "Upgrade Mpc4g2 firmware" for a single Standard device and creates one
 * Mpc4g2StandardUpgradeFirmwareAction per node.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardUpgradeFirmwareActionDescriptor : AbstractMpc4g2UpgradeFirmwareActionDescriptor
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Mpc4g2StandardUpgradeFirmwareActionDescriptor()
            : base("Upgrade Mpc4g2 firmware")
        {
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override AbstractMpc4g2UpgradeFirmwareAction CreateAction(ISystemManagerNode node)
        {
            // Casting here means a node of any other type throws InvalidCastException before the
            // action exists.
            return new Mpc4g2StandardUpgradeFirmwareAction((Common.Mpc4g2StandardNode)node);
        }

        #endregion
    }
}
