using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Utils;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Services.OpcUaBrowserService
{
    public class OpcUaBrowserService : IOpcUaBrowserService, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaBrowserService));

        private readonly OpcUaServerBrowser _serverBrowser = new OpcUaServerBrowser();

        private OpcUaServerNodesBrowser _nodesBrowser;

        private Task _nodesBrowserInitialization;

        public IEnumerable<OpcUaServerInfo> GetLocalServers(string discoveryUrl)
        {
            try
            {
                return _serverBrowser.DiscoverServers(discoveryUrl);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while discovering local servers");
                return Enumerable.Empty<OpcUaServerInfo>();
            }
        }

        public IEnumerable<OpcUaServerInfo> GetRemoteServers()
        {
            try
            {
                return _serverBrowser.DiscoverServersOnNetwork();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while discovering servers on network");
                return Enumerable.Empty<OpcUaServerInfo>();
            }
        }

        public IEnumerable<OpcUaNodeInfo> GetChildrenNodes(IOpcUaDevice opcUaDevice, OpcUaNodeInfo parent = null)
        {
            try
            {
                InitializeNodesBrowser(opcUaDevice);
                if (_nodesBrowser == null)
                {
                    return Enumerable.Empty<OpcUaNodeInfo>();
                }
                _nodesBrowserInitialization.Wait();
                return _nodesBrowser.BrowseNodes(parent);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to get children nodes of '{Parent}'. '{message}'", Array.Empty<object>());
                return Enumerable.Empty<OpcUaNodeInfo>();
            }
        }

        private void InitializeNodesBrowser(IOpcUaDevice opcUaDevice)
        {
            if (string.IsNullOrEmpty(opcUaDevice.OpcUaServerUrl))
            {
                _nodesBrowser?.Dispose();
                _nodesBrowser = null;
                return;
            }

            if (_nodesBrowser != null)
            {
                if (_nodesBrowser.OpcUaDevice.HasSameSettings(opcUaDevice) && !_nodesBrowserInitialization.IsFaulted)
                    return;

                _nodesBrowser.Dispose();
                _nodesBrowser = null;
            }

            var nodesBrowser = new OpcUaServerNodesBrowser();
            _nodesBrowserInitialization = nodesBrowser.Initialize(opcUaDevice);
            _nodesBrowser = nodesBrowser;
        }

        public void Dispose()
        {
            _nodesBrowser?.Dispose();
            _nodesBrowser = null;
        }
    }
}
