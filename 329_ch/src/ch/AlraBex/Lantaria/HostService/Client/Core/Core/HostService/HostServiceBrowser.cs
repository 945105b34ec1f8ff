/*
 * Discovers host services on the network and turns each found node into a HostServiceClient keyed
 * by the node's InstallNumber, then reports additions and removals through two events. The base
 * browser runs discovery through the node provider passed in the constructor and calls back into
 * the overrides here to build keys, build instances and raise the events.
 */
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
    public class HostServiceBrowser : RemoteConnectableObjectBrowser<HostServiceClient, string, LanneNoNetworkNode>, IHostServiceBrowser
    {
        #region Events
        public event LanneNoBrowserEventHandler? HostServiceAdded;
        public event LanneNoBrowserEventHandler? HostServiceRemoved;
        #endregion
        #region Constructor
        public HostServiceBrowser() : base(new LanneNoNetworkNodeProvider())
        {
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// The InstallNumber becomes the identifier used by the indexer, by Contains and by the
        /// event arguments, so nodes with equal numbers map to the same key.
        /// </summary>
        protected override string BuildIdentifier(LanneNoNetworkNode networkNode)
        {
            return networkNode.InstallNumber;
        }
        protected override HostServiceClient BuildInstance(string identifier, LanneNoNetworkNode networkNode)
        {
            return new HostServiceClient(identifier, networkNode.Service);
        }
        protected override void OnServiceAdded(string identifier)
        {
            if (HostServiceAdded != null)
            {
                HostServiceAdded(this, new LanneNoBrowserEventArgs(identifier));
            }
        }
        protected override void OnServiceRemoved(string identifier)
        {
            if (HostServiceRemoved != null)
            {
                // The trace is written only when a handler is attached, because it sits inside the
                // same null check as the event call.
                _logger.Trace("Event HostService removed via IPgMgmt occured" + identifier);
                HostServiceRemoved(this, new LanneNoBrowserEventArgs(identifier));
            }
        }


        private static readonly Logger _logger = LoggerProvider.GetLogger("HostServiceBrowser");

        #endregion
    }
}
