using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions
{
    /// <summary>
    /// The <see cref="FirmwareUpgradeActionDescriptor"/> provides information about the firmware upgrade in case the device is a TELVODEX.
    /// </summary>
    internal class FirmwareUpgradeActionDescriptor : Vm.Actions.FirmwareUpgrade.FirmwareUpgradeActionDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpgradeActionDescriptor"/> class.
        /// </summary>
        public FirmwareUpgradeActionDescriptor()
            : base("F87BFB4F-EE1A-4E85-95F1-449E5FB7845A")
        {
        }

        /// <summary>
        /// Creates a new <see cref="Vm.Actions.FirmwareUpgrade.FirmwareUpgradeAction"/>.
        /// </summary>
        /// <param name="node">the node object.</param>
        /// <returns>A specific <see cref="FirmwareUpgradeAction"/>.</returns>
        protected override Vm.Actions.FirmwareUpgrade.FirmwareUpgradeAction CreateAction(ISystemManagerNode node)
        {
            // A new action is built for each node, so no state is shared between upgrades of
            // different cards.
            return new FirmwareUpgradeAction(node);
        }
    }
}
