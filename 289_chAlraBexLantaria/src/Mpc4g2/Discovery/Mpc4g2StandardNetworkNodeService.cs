/*
 * Tracks the XNP and command set versions a node advertises across its Bonjour services. When a
 * service is added, both values are read from its parameters and the node subscribes to its
 * parameter changes. A change to either key re-reads that value, and removing a service
 * unsubscribes.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery
{
    public class Mpc4g2StandardNetworkNodeService
        : NetworkNodeService, IMpc4g2NetworkNodeService
    {
        #region Constants

        public const string XNP_VERSION_KEY = "xnpvers";
        public const string COMMAND_SET_VERSION_KEY = "cmdsetvers";

        #endregion

        #region Properties
        /// <summary>
        /// This is null until some Bonjour service advertises a parseable "xnpvers". After that it
        /// holds the highest value seen so far.
        /// </summary>
        public virtual int? XnpVersion { get; private set; }
        public virtual int? CommandSetVersion { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Reading both values before subscribing covers parameters that were already present when
        /// the service was added.
        /// </summary>
        protected override void OnAddingService(INetworkService service)
        {
            this.SetXnpVersion(service);
            this.SetCommandVersion(service);

            service.ParametersChanges += new EventHandler<INetworkService, EventArgs<string, string, string>>(this.OnParametersChanges);
        }

        protected override void OnRemovingService(INetworkService service)
        {
            // A new delegate on the same target and method removes the earlier subscription.
            // Without this, a removed service could still update the versions.
            service.ParametersChanges -= new EventHandler<INetworkService, EventArgs<string, string, string>>(this.OnParametersChanges);
        }

        private void OnParametersChanges(INetworkService sender, EventArgs<string, string, string> args)
        {
            // Only changes whose Data equals one of the two keys trigger a re-read. All other
            // changes are ignored.
            switch(args.Data)
            {
                case XNP_VERSION_KEY:

                    this.SetXnpVersion(sender);

                    break;

                case COMMAND_SET_VERSION_KEY:

                    this.SetCommandVersion(sender);

                    break;
            }
        }

        private void SetXnpVersion(INetworkService service)
        {
            if (service is BonjourService && (service as BonjourService)
                .Parameters
                .TryGetValue(XNP_VERSION_KEY, out string value) && int.TryParse(value, out int xnpVersion))
            {
                // The value only rises. If the main service gives 3 and the auxiliary gives 2, it
                // stays 3, and a later drop to 2 is ignored. Services that are not Bonjour
                // services, and values that do not parse, leave it unchanged.
                if (!this.XnpVersion.HasValue || this.XnpVersion.Value <= xnpVersion)
                {
                    this.XnpVersion = xnpVersion;
                }
            }
        }

        private void SetCommandVersion(INetworkService service)
        {
            if (service is BonjourService && (service as BonjourService)
                .Parameters
                .TryGetValue(COMMAND_SET_VERSION_KEY, out string value) && int.TryParse(value, out int commandSetVersion))
            {
                // The same rule applies as for XnpVersion: the highest parseable "cmdsetvers"
                // wins, and nothing resets it when a service is removed.
                if (!this.CommandSetVersion.HasValue || this.CommandSetVersion.Value <= commandSetVersion)
                {
                    this.CommandSetVersion = commandSetVersion;
                }
            }
        }

        #endregion
    }
}
