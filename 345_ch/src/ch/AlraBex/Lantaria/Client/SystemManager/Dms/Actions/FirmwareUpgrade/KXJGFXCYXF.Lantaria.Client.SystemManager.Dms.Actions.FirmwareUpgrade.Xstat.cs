/*
 * Firmware upgrade action for the identifier "Xstat", building its controller only from the
 * XstatModuleNode entries of the selection.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class XstatFirmwareUpgradeActionDescriptor : FirmwareUpgradeActionDescriptor {
        public XstatFirmwareUpgradeActionDescriptor()
            : base("Xstat") {
            // default constructor
        }

        protected override int MainServiceSupportedCommandSetVersionForParallelUpgrade {
            get {
                // With two Xstat modules at versions 4 and 5, a parallel upgrade is allowed; a
                // module at 3 makes the selection unauthorized.
                return 4;
            }
        }

        protected override FirmwareUpgradeController CreateAction(IEnumerable<ISystemManagerNode> nodes) {
            return new XstatFirmwareUpgradeAction(nodes.OfType<XstatModuleNode>());
        }
    }
}
