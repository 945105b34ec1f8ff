/*
 * Xstat flavour of the upgrade controller. It gives the part numbers to compare with a firmware
 * file and the reply factory. It also says how to identify, discover and reach an Xstat module
 * from its serial number or node.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class XstatFirmwareUpgradeAction : FirmwareUpgradeController {
        public XstatFirmwareUpgradeAction(IEnumerable<XstatModuleNode> deviceNodes)
            : base(deviceNodes, DmsModuleType.Xtran) {
            // The base constructor runs first; a null sequence is then rejected with
            // ArgumentNullException.
            if (deviceNodes == null) {
                throw new ArgumentNullException("deviceNodes");
            }
        }

        protected override string[] FirmwarePnrsToCheck {
            get {
                // Shares the hardware, finished good and Vm part numbers with Xtran and Xmsi, but
                // swaps the other two for the Tac and Tm part numbers.
                return new string[] { FirmwarePreparationTable.HardwarePnr, 
                                      FirmwarePreparationTable.FinishedGoodPnr, 
                                      FirmwarePreparationTable.VmPnr,
                                      FirmwarePreparationTable.TacPnr,
                                      FirmwarePreparationTable.TmPnr
                                        };
            }
        }

        protected override IXnpMessageFactory XnpMessageFactory {
            get {
                return XtranMessageFactory.ResponseFactory;
            }
        }

        protected override DmsModuleNetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber) {
            return new XstatDmsModuleNetworkNodeIdentifier(serialNumber);
        }

        protected override NetworkNodeProvider<DmsModuleNetworkNode> GetNetworkNodeProvider() {
            // A new provider is created per call, just as the identifier above is.
            return new XstatDmsModuleNetworkNodeProvider();
        }

        protected override IPEndPoint GetEndPoint(Client.SystemManager.ISystemManagerNode node) {
            // A node of another type makes the cast throw InvalidCastException.
            return ((XstatModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }
    }
}
