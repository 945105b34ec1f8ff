/*
 * Offers the parallel firmware upgrade for Standard devices. It reports command set version 1 to
 * the base descriptor and wraps the selected nodes in one
 * Mpc4g2StandardParallelUpgradeFirmwareAction.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardParallelUpgradeFirmwareActionDescriptor : Common.Actions.FirmwareUpgrade.BaseFirmwareUpgradeActionDescriptor<Mpc4g2StandardParallelUpgradeFirmwareAction>
    {
        #region Protected properties

        /// <inheritdoc />
        protected override int MainServiceSupportedCommandSetVersionForParallelUpgrade
        {
            get { return 1; }
        }

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Mpc4g2StandardParallelUpgradeFirmwareActionDescriptor()
            : base("Upgrade Mpc4g2 firmware")
        {
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override Mpc4g2StandardParallelUpgradeFirmwareAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
        {
            // OfType silently drops nodes of other types and null entries instead of throwing. It
            // is lazy, so the filter runs only when the sequence is enumerated.
            return new Mpc4g2StandardParallelUpgradeFirmwareAction(nodes.OfType<Common.Mpc4g2StandardNode>());
        }

        #endregion
    }
}
