/*
 * Firmware upgrade action for the identifier "Xmsi"; it uses the same version threshold of 4 as
 * Xtran and Xstat.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class XmsiFirmwareUpgradeActionDescriptor : FirmwareUpgradeActionDescriptor {
        public XmsiFirmwareUpgradeActionDescriptor()
            : base("Xmsi") {
        }

        protected override int MainServiceSupportedCommandSetVersionForParallelUpgrade {
            get {
                return 4;
            }
        }

        protected override FirmwareUpgradeController CreateAction(IEnumerable<ISystemManagerNode> nodes) {
            // Nodes that are not Xmsi nodes are filtered out here, so a mixed selection yields a
            // controller for the Xmsi nodes only.
            return new XmsiFirmwareUpgradeAction(nodes.OfType<XmsiModuleNode>());
        }
    }
}
