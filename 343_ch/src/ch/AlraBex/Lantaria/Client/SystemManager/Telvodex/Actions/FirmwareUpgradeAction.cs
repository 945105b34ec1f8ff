using System;

using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Telvodex.Xnp;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.CardVersions;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions
{
    /// <summary>
    /// The <see cref="FirmwareUpgradeAction"/> is the action to update the firmware of a TELVODEX.
    /// </summary>
    internal class FirmwareUpgradeAction : Vm.Actions.FirmwareUpgrade.FirmwareUpgradeAction
    {
        /// <summary>
        /// The telvodex's type in Xnp
        /// </summary>
        private const string CARD_TYPE = "TELVODEX";

        /// <summary>
        /// The order in which the Telvodex component will be (sent for upgrade or sent by the telvodex).
        /// The TelvodexController must be updated only after the TelvodexManager
        /// and the TelvodexKernel are finished updating, since it is in this order that the telvodex reboot.
        /// So if it is updated first, the next update can fail because the Telvodex is rebooting.
        /// </summary>
        private static readonly string[] _componentIdInSendingOrder = new[]
        {
            ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ComponentId.Applications.ToString(),
            ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ComponentId.AddOn.ToString(),
            ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ComponentId.BaseSystem.ToString(),
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="Vm.Actions.FirmwareUpgrade.FirmwareUpgradeAction"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public FirmwareUpgradeAction(ISystemManagerNode device)
            : base(device)
        {
        }

        /// <summary>
        /// Gets the name, with any necessary translation, of a component.
        /// </summary>
        /// <param name="target">The component's id.</param>
        /// <returns>The component's name.</returns>
        public override string GetComponentDisplayName(string target)
        {
            // Throws if the id is not a ComponentId name, because Cast parses it with Enum.Parse.
            return ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ToLocalizedString(Cast(target));
        }

        /// <summary>
        /// Gets a value indicating whether the given card type can be upgraded by this <see cref="FirmwareUpgradeAction"/>
        /// </summary>
        /// <param name="cardType">The card type's text.</param>
        /// <returns>A value that indicates whether the card's type is valid for this <see cref="FirmwareUpgradeAction"/>.</returns>
        public override bool IsCardTypeValid(string cardType)
        {
            // The comparison ignores case, so "telvodex" and "Telvodex" are accepted; a null card type is
            // rejected.
            return cardType != null && cardType.ToLower().Equals(CARD_TYPE.ToLower());
        }

        /// <summary>
        /// Gets a value indicating whether the specified component id corresponds to a sensitive component.
        /// </summary>
        /// <param name="target">The component's id to check if it is sensitive</param>
        /// <returns>A value indicating whether the component is sensitive.</returns>
        protected override bool IsSensitiveComponent(string target)
        {
            return ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.IsSensitive(Cast(target));
        }

        /// <summary>
        /// Gets the the order in which the different component should be sent to the module or be upgraded.
        /// This is expected to be the same order in which they are returned when getting the <see cref="XnpDeviceVersions"/> object from the device.
        /// As an example the vm needs to have the controller block after all channel and module blocks has been uploaded and the controller block depend on
        /// the outcome of these blocks. So in the VM's <see cref="FirmwareUpgradeAction"/> implementation, the controller must be the last element of the array.
        /// </summary>
        /// <returns>The string list with the order of the device's components from first to last. The strings are the component's id.</returns>
        protected override string[] GetComponentSendingOrder()
        {
            // Returns the shared static array, so a caller that modifies it changes the order for
            // every instance.
            return _componentIdInSendingOrder;
        }

        /// <summary>
        /// Gets the connected socket of the device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The connected socket.</returns>
        protected override XnpTcpSocket GetConnectedSocket(ISystemManagerNode device)
        {
            // The returned socket is not disposed here; disposing it is the caller's job.
            return TelvodexCardNetworkNodeServiceExtensions.GetConnectedSocket(CheckAndCastNode(device).NetworkNode.SysConfigTcpService);
        }

        /// <summary>
        /// Gets the card versions.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The device versions.</returns>
        protected override XnpDeviceVersions GetCardVersions(ISystemManagerNode device)
        {
            // The socket is disposed when the versions are read or when a status throws, so each
            // call opens its own connection.
            using (var socket = TelvodexCardNetworkNodeServiceExtensions.GetConnectedSocket(CheckAndCastNode(device).NetworkNode.SysConfigTcpService))
            {
                var response = socket.ExecuteRequest<GetCardVersionsResponseTelvodexMessage>(new GetCardVersionsRequestTelvodexMessage());

                switch (response.StatusId)
                {
                    case GetCardVersionsResponseTelvodexMessage.OK:
                        return response.DeviceVersions;

                    // READING_NOT_ALLOWED becomes IllegalOperation, which keeps a locked module
                    // apart from an unknown status.
                    case GetCardVersionsResponseTelvodexMessage.READING_NOT_ALLOWED:
                        throw new XnpException(XnpErrorCode.ModuleLocked, "Module is in a mode not allowing access.");

                    // Any status other than the two known ones is treated as a malformed reply.
                    default:
                        throw new XnpException(XnpErrorCode.UnexpectedAnswer, "module response status not supported.");
                }
            }
        }

        /// <summary>
        /// Uploads the and upgrade.
        /// </summary>
        /// <param name="socket">The socket.</param>
        /// <param name="doUpgrade">if set to <c>true</c> do upgrade.</param>
        /// <param name="content">The content.</param>
        /// <exception cref="XnpException"></exception>
        protected override void UploadAndUpgrade(XnpTcpSocket socket, bool doUpgrade, byte[] content)
        {
            // When true the card is asked to install the firmware as well; when false it only
            // stores the content.
            if (doUpgrade)
            {
                switch (socket.ExecuteRequest<UploadFirmwareAndUpgradeResponseTelvodexMessage>(new UploadFirmwareAndUpgradeRequestTelvodexMessage(content))
                    .StatusId)
                {
                    case UploadFirmwareAndUpgradeResponseTelvodexMessage.OK:
                        break;

                    // A module that refuses writes is reported as IllegalOperation in both
                    // branches, so callers see the same error either way.
                    case UploadFirmwareAndUpgradeResponseTelvodexMessage.WRITING_NOT_ALLOWED:
                        throw new XnpException(XnpErrorCode.ModuleLocked, "Module is in a mode not allowing access.");

                    default:
                        throw new XnpException(XnpErrorCode.UnexpectedAnswer, "module response status not supported.");
                }
            }
            else
            {
                switch (socket.ExecuteRequest<UploadFirmwareResponseTelvodexMessage>(new UploadFirmwareRequestTelvodexMessage(content)).StatusId)
                {
                    case UploadFirmwareResponseTelvodexMessage.OK:
                        break;

                    case UploadFirmwareResponseTelvodexMessage.WRITING_NOT_ALLOWED:
                        throw new XnpException(XnpErrorCode.ModuleLocked, "Module is in a mode not allowing access.");

                    default:
                        throw new XnpException(XnpErrorCode.UnexpectedAnswer, "module response status not supported.");
                }
            }
        }

        /// <summary>
        /// Casts the string into the enum.
        /// </summary>
        /// <param name="component">The component's id.</param>
        /// <returns>The component's id enum</returns>
        private static ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ComponentId Cast(string component)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
            return (ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ComponentId)Enum.Parse(typeof(ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig.TelvodexCardVersions.ComponentId), component);
        }

        /// <summary>
        /// Checks that the given node is not null then casts it to a <see cref="TelvodexDeviceNode"/>.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The casted node.</returns>
        /// <exception cref="ArgumentNullException">If the node is null.</exception>
        /// <exception cref="NotSupportedException">If the node is not a <see cref="TelvodexDeviceNode"/>.</exception>
        private static TelvodexDeviceNode CheckAndCastNode(ISystemManagerNode node)
        {
            if (node is null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            // A node of any other type is rejected with NotSupportedException instead of returning
            // null.
            var serialNode = node as TelvodexDeviceNode;
            if (serialNode is null)
            {
                throw new NotSupportedException();
            }

            return serialNode;
        }
    }
}
