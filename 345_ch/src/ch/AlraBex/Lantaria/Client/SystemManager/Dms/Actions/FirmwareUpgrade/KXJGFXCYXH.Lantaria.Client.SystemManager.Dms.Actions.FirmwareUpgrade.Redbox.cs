/*
 * Firmware upgrade action for the identifier "Redbox", with a lower command set threshold than the
 * other module types.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class RedboxFirmwareUpgradeActionDescriptor : FirmwareUpgradeActionDescriptor {
        public RedboxFirmwareUpgradeActionDescriptor()
            : base("Redbox") {
        }

        protected override int MainServiceSupportedCommandSetVersionForParallelUpgrade {
            get {
                // Redbox modules at versions 2 and 3 may be upgraded together; a module at 1, or
                // one with no version, blocks the selection.
                return 2;
            }
        }

        protected override FirmwareUpgradeController CreateAction(IEnumerable<ISystemManagerNode> nodes) {
            return new RedboxFirmwareUpgradeAction(nodes.OfType<RedboxModuleNode>());
        }
    }
}
