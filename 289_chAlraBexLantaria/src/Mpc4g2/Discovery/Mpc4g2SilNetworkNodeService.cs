/*
 * Keeps the highest numeric "xnpvers" and "cmdsetvers" values advertised by the Bonjour services
 * attached to this node service. When a service is added, both values are read at once and the
 * service's parameter-change event is subscribed; removal only unsubscribes. A parsed value
 * replaces the stored one only if it is at least as large, so the properties never go down, even
 * after the service that set them is removed. Non-Bonjour services, missing keys and non-numeric
 * values leave the properties unchanged.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery {
    public class Mpc4g2SilNetworkNodeService : NetworkNodeService, IMpc4g2NetworkNodeService {
        public const string XNP_VERSION_KEY = "xnpvers";
        public const string COMMAND_SET_VERSION_KEY = "cmdsetvers";

        public virtual int? XnpVersion { get; private set; }
        public virtual int? CommandSetVersion { get; private set; }

        /// <summary>
        /// Both values are read before subscribing, so a service already carrying them counts even
        /// if it never raises a change.
        /// </summary>
        protected override void OnAddingService(INetworkService service) {
            SetXnpVersion(service);
            SetCommandVersion(service);

            service.ParametersChanges += OnParametersChanges;
        }

        protected override void OnRemovingService(INetworkService service) {
            service.ParametersChanges -= OnParametersChanges;
        }

        /// <summary>
        /// Only args.Data is compared against the two key names; any other key is ignored.
        /// </summary>
        private void OnParametersChanges(INetworkService sender, EventArgs<string, string, string> args) {
            switch (args.Data) {
                case XNP_VERSION_KEY:
                    SetXnpVersion(sender);
                    break;
                case COMMAND_SET_VERSION_KEY:
                    SetCommandVersion(sender);
                    break;
                default:
                    // Otherwise: Not interested
                    break;
            }
        }

        private void SetXnpVersion(INetworkService service) {
            // Only a BonjourService exposes Parameters, so any other INetworkService is skipped.
            if (service is BonjourService bonjourService) {
                if (bonjourService.Parameters.TryGetValue(XNP_VERSION_KEY, out string value)) {
                    if (int.TryParse(value, out int intValue)) {
                        // A lower value is ignored: with 3 stored, an advertised 2 keeps 3 and an
                        // advertised 4 stores 4; an equal value is simply written again.
                        if (!XnpVersion.HasValue || XnpVersion.Value <= intValue) {
                            XnpVersion = intValue;
                        }
                    }
                }
            }
        }

        private void SetCommandVersion(INetworkService service) {
            if (service is BonjourService bonjourService) {
                if (bonjourService.Parameters.TryGetValue(COMMAND_SET_VERSION_KEY, out string value)) {
                    if (int.TryParse(value, out int intValue)) {
                        // Same rule as the XNP version: the stored value only grows, and the first
                        // parsed value is taken when nothing is stored yet.
                        if (!CommandSetVersion.HasValue || CommandSetVersion.Value <= intValue) {
                            CommandSetVersion = intValue;
                        }
                    }
                }
            }
        }

    }
}
