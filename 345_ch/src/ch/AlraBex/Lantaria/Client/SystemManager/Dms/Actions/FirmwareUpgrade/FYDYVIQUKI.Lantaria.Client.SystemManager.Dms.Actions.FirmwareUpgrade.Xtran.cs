/*
 * Xtran flavour of the upgrade controller. It tells the shared controller which part numbers to
 * compare against the firmware file and which message factory decodes replies. It also says how to
 * identify, discover and reach an Xtran module from its serial number or node.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class XtranFirmwareUpgradeAction : FirmwareUpgradeController {
        public XtranFirmwareUpgradeAction(IEnumerable<XtranModuleNode> devices)
            : base(devices, DmsModuleType.Xtran) {
            // This runs after the base constructor has already received the sequence; a null
            // sequence then ends in ArgumentNullException naming the parameter.
            if (devices == null) {
                throw new ArgumentNullException("devices");
            }
        }

        /// <summary>
        /// A new array is built on each read, so a caller that changes it does not affect later
        /// reads.
        /// </summary>
        protected override string[] FirmwarePnrsToCheck {
            get {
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
                return XtranMessageFactory.ResponseFactory;
            }
        }

        protected override DmsModuleNetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber) {
            return new XtranDmsModuleNetworkNodeIdentifier(serialNumber);
        }

        protected override NetworkNodeProvider<DmsModuleNetworkNode> GetNetworkNodeProvider() {
            return new XtranDmsModuleNetworkNodeProvider();
        }

        protected override IPEndPoint GetEndPoint(Client.SystemManager.ISystemManagerNode node) {
            // The cast throws InvalidCastException for a node that is not an XtranModuleNode; the
            // address is taken from the module's main service endpoints.
            return ((XtranModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }
    }
}
