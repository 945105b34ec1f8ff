/*
 * Redbox flavour of the upgrade controller. Unlike the other module types, it checks a single part
 * number against the firmware file. It finds and addresses Redbox modules through the Redbox
 * discovery types.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Redbox;
using ch.AlraBex.Lantaria.Dms.Xnp.Redbox.MainService;
using ch.AlraBex.Lantaria.Firmware;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal class RedboxFirmwareUpgradeAction : FirmwareUpgradeController {
        public RedboxFirmwareUpgradeAction(IEnumerable<RedboxModuleNode> deviceNodes)
            : base(deviceNodes, DmsModuleType.Redbox) {
            // A null sequence leads to ArgumentNullException once the base constructor has
            // returned.
            if (deviceNodes == null) {
                throw new ArgumentNullException("deviceNodes");
            }
        }

        protected override string[] FirmwarePnrsToCheck {
            get {
                // A one-element array, rebuilt on every read.
                return new string[] { FirmwarePreparationTable.RedboxPnr };
            }
        }

        protected override IXnpMessageFactory XnpMessageFactory {
            get {
                return ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService.XmsiMessageFactory.ResponseFactory;
            }
        }

        protected override DmsModuleNetworkNodeIdentifier GetNetworkNodeIdentifier(string serialNumber) {
            return new RedboxDmsModuleNetworkNodeIdentifier(serialNumber);
        }

        protected override NetworkNodeProvider<DmsModuleNetworkNode> GetNetworkNodeProvider() {
            // A new provider is created on every call; nothing is cached between calls.
            return new RedboxDmsModuleNetworkNodeProvider();
        }

        protected override IPEndPoint GetEndPoint(Client.SystemManager.ISystemManagerNode node) {
            // Throws InvalidCastException if given a node that is not a RedboxModuleNode.
            return ((RedboxModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }
    }
}
