/*
 * Wraps an OpcUaServerBrowser for the server browser dialog, holding the discovery URL to query
 * and the server the user picked. The browser is created lazily on first discovery and reused
 * after that. Both discovery methods turn any exception into a logged error and an empty result.
 */
using ch.AlraBex.Lantaria.OpcUa.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa;

public class OpcUaServerBrowserViewModel
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaServerBrowserViewModel));

    private OpcUaServerBrowser _opcUaServerBrowser;

    /// <summary>
    /// Creates the browser on first access only and returns that same instance on every later
    /// access.
    /// </summary>
    private OpcUaServerBrowser OpcUaServerBrowser
    {
        get
        {
            _opcUaServerBrowser ??= new OpcUaServerBrowser();

            return _opcUaServerBrowser;
        }
    }

    public OpcUaServerInfo SelectedServerInfo { get; set; }

    public string LocalServerDiscoveryUrl { get; set; }

    public OpcUaServerBrowserViewModel()
    {
        // Apply endpoint 127.0.0.1:"default port" instead of localhost
        LocalServerDiscoveryUrl = "opc.tcp://127.0.0.1:52520";
    }

    public IEnumerable<OpcUaServerInfo> GetLocalServers()
    {
        try
        {
            // Queries the URL current at call time, so the dialog sets it before it triggers a
            // refresh.
            return OpcUaServerBrowser.DiscoverServers(LocalServerDiscoveryUrl);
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
            return OpcUaServerBrowser.DiscoverServersOnNetwork();
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error while discovering servers on network");
            return Enumerable.Empty<OpcUaServerInfo>();
        }
    }
}
