/*
 * Registers the firmware upgrade action under the identifier "Xtran" and builds Xtran controllers
 * from the selection.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class XtranFirmwareUpgradeActionDescriptor : FirmwareUpgradeActionDescriptor {
        public XtranFirmwareUpgradeActionDescriptor()
            : base("Xtran") {
        }

        protected override int MainServiceSupportedCommandSetVersionForParallelUpgrade {
            get {
                // Selections of several nodes need command set version 4 or higher on every
                // module; one module at 3 blocks the whole selection.
                return 4;
            }
        }

        protected override FirmwareUpgradeController CreateAction(IEnumerable<ISystemManagerNode> nodes) {
            return new XtranFirmwareUpgradeAction(nodes.OfType<XtranModuleNode>());
        }
    }
}
