/*
 * Xmsi flavour of the upgrade controller. It names the five part numbers to compare against a
 * firmware file and the Xmsi reply factory. It also says how to identify, discover and reach an
 * Xmsi module. The hooks hold no state of their own, and each call builds its result afresh.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class XmsiFirmwareUpgradeAction : FirmwareUpgradeController {
        public XmsiFirmwareUpgradeAction(IEnumerable<XmsiModuleNode> deviceNodes)
            : base(deviceNodes, DmsModuleType.Xmsi) {
            // This is reached only after the base constructor has run; a null sequence then throws
            // ArgumentNullException.
            if (deviceNodes == null) {
                throw new ArgumentNullException("deviceNodes");
            }
        }

        protected override string[] FirmwarePnrsToCheck {
            get {
                // The same list as the Xtran controller's; a new array is returned on each read.
                return new string[] { FirmwarePreparationTable.HardwarePnr, 
                                      FirmwarePreparationTable.FinishedGoodPnr, 
                                      FirmwarePreparationTable.VmPnr, 
                                      FirmwarePreparationTable.LoPnr,
                                      FirmwarePreparationTable.Vm600Pnr
                                        };
            }
        }

        protected override IXnpMessageFactory XnpMessageFactory {
            get {
                return XmsiMessageFactory.ResponseFactory;
            }
        }

        protected override DmsModuleNetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber) {
            // The identifier is built from the serial number alone.
            return new XmsiDmsModuleNetworkNodeIdentifier(serialNumber);
        }

        protected override NetworkNodeProvider<DmsModuleNetworkNode> GetNetworkNodeProvider() {
            return new XmsiDmsModuleNetworkNodeProvider();
        }

        protected override IPEndPoint GetEndPoint(Client.SystemManager.ISystemManagerNode node) {
            // The cast throws InvalidCastException for any node that is not an XmsiModuleNode.
            return ((XmsiModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }
    }
}
