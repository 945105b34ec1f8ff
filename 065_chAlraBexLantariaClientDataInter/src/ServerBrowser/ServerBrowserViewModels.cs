/*
 * Keeps a tree of discovered servers, in a local group and a remote group, in step with a
 * ServerBrowser that starts in the constructor and stops on Dispose. Browser events take three
 * paths. A discovery runs OnGetServerInfoResult through MonitoredTask, which builds a node and
 * adds it on the dispatcher. An update swaps in a fresh node. A disappearance removes and disposes
 * the node. _serverBrowserLock guards the browser field and _serversLock guards the group
 * collections; where both are held, the browser lock is taken first. A ServerNodeViewModel owns
 * its server, so disposing the node disconnects and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Prism.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using DevExpress.Xpf.Grid;
using ConnectToServerResources = ch.AlraBex.Lantaria.Localization.Clients.Common.ConnectToServer;
using IServiceProvider = ch.AlraBex.Lantaria.Service.IServiceProvider;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Server.Controls.ServerBrowser;


/// <summary>
/// Common base type, so SelectedNode can hold either a group node or a server node.
/// </summary>
public abstract class ServerBrowserNodeViewModel : LantariaViewModel
{
    public abstract string Name { get; }
}


public class ServerBrowserViewModel : LantariaViewModel, IDisposable
{
    /// <summary>
    /// Null before StartBrowsing and after StopBrowsing. OnGetServerInfoResult checks for null to
    /// drop servers that arrive after a stop.
    /// </summary>
    private IServerBrowser? _serverBrowser;
    private readonly object _serverBrowserLock = new object();

    private readonly ServerGroupNodeViewModel _localNodeViewModel;
    private readonly ServerGroupNodeViewModel _remoteNodeViewModel;
    /// <summary>
    /// Guards the Servers collections of both groups against changes from the update, removal, add
    /// and clear paths.
    /// </summary>
    private readonly object _serversLock = new object();

    private readonly IApplicationEnvironmentService _applicationEnvironmentService;


    public ObservableCollection<ServerGroupNodeViewModel> ServerGroups
    {
        get => GetValue<ObservableCollection<ServerGroupNodeViewModel>>();
        set => SetValue(value);
    }


    public ServerBrowserNodeViewModel SelectedNode
    {
        get => GetValue<ServerBrowserNodeViewModel>();
        set => SetValue(value);
    }


    public Lantaria.Client.DataInterfaces.Server.IServerDataInterface? SelectedDiscoveredServer
    {
        get => GetValue<Lantaria.Client.DataInterfaces.Server.IServerDataInterface?>();
        set => SetValue(value);
    }


    /// <summary>
    /// Identifiers of data interfaces already in use. Each new node copies the result of IsUsed
    /// once, so changing this later does not change existing nodes.
    /// </summary>
    public IEnumerable<IDataInterfaceIdentifier>? UsedDataInterfaceIdentifiers { get; set; }


    public ServerBrowserViewModel()
    {
        // The group names come from Configurator. ServerGroupNodeViewModel equality compares these
        // names.
        _localNodeViewModel = new ServerGroupNodeViewModel(Configurator.LocalCymeDorServers);
        _remoteNodeViewModel = new ServerGroupNodeViewModel(Configurator.RemoteCymeDorServers);

        ServerGroups = new ObservableCollection<ServerGroupNodeViewModel>
        {
            _localNodeViewModel,
            _remoteNodeViewModel
        };

        SearchCommand = new DelegateCommand(Search);
        CollapseCommand = new DelegateCommand(Collapse, CanCollapse);
        ExpandCommand = new DelegateCommand(Expand, CanExpand);

        // Search toggles only between Never and Always, so the start value must be one of them.
        SearchPanelMode = ShowSearchPanelMode.Never;

        _applicationEnvironmentService = ((IServiceProvider)PrismServiceProvider.Instance).GetService<IApplicationEnvironmentService>();

        // Browsing begins as soon as the view model exists. A second start throws.
        StartBrowsing();
    }


    public ShowSearchPanelMode SearchPanelMode
    {
        get => GetValue<ShowSearchPanelMode>();
        set => SetValue(value);
    }


    public DelegateCommand SearchCommand
    {
        get => GetValue<DelegateCommand>();
        set => SetValue(value);
    }


    public DelegateCommand CollapseCommand
    {
        get => GetValue<DelegateCommand>();
        set => SetValue(value);
    }


    public DelegateCommand ExpandCommand
    {
        get => GetValue<DelegateCommand>();
        set => SetValue(value);
    }


    public void Dispose()
    {
        // Errors during shutdown are only logged at debug level, so disposal never throws.
        try
        {
            StopBrowsing();
        }
        catch (Exception exception)
        {
            _logger.Debug(exception, "Could not dispose the ServerBrowser properly.");
        }
    }


    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // Group nodes give a null server, so SelectedDiscoveredServer is set only while a server
        // node is selected. Collapse and Expand are allowed only on group nodes, so their
        // CanExecute is re-queried on every selection change.
        if (propertyName == nameof(SelectedNode))
        {
            SelectedDiscoveredServer = (newValue as ServerNodeViewModel)?.Server;

            CollapseCommand.RaiseCanExecuteChanged();
            ExpandCommand.RaiseCanExecuteChanged();
        }
    }


    private void StartBrowsing()
    {
        lock (_serverBrowserLock)
        {
            // Guards against starting twice, which would leave a second browser with handlers
            // attached.
            if (_serverBrowser != null)
            {
                throw new InvalidOperationException(@"The server browsing was already started.");
            }

            _serverBrowser = new Lantaria.Client.DataInterfaces.Server.ServerBrowser();
            // Handlers are attached before StartBrowsing, so no discovery event is raised without
            // a listener.
            _serverBrowser.ServerAdded += OnServerDiscovered;
            _serverBrowser.ServerRemoved += OnServerDisappeared;
            _serverBrowser.StartBrowsing();
        }
    }


    private void StopBrowsing()
    {
        lock (_serverBrowserLock)
        {
            if (_serverBrowser == null)
            {
                return;
            }

            _serverBrowser.ServerAdded -= OnServerDiscovered;
            _serverBrowser.ServerRemoved -= OnServerDisappeared;
            _serverBrowser.StopBrowsing();

            // Update handlers are detached from every server the browser still lists, not only the
            // servers that have nodes.
            foreach (var discoveredServer in _serverBrowser)
            {
                discoveredServer.Updated -= OnServerUpdated;
            }

            _serverBrowser.Dispose();
            _serverBrowser = null;

            // The groups are cleared on the dispatcher after the browser is null. Any later
            // OnGetServerInfoResult sees the null and adds nothing.
            _applicationEnvironmentService.DispatcherInvoke(() =>
            {
                lock (_serversLock)
                {
                    var selectedNode = SelectedNode;

                    foreach (var nodeViewModel in ServerGroups)
                    {
                        // ToArray takes a copy first, because removing items from an
                        // ObservableCollection while enumerating it would throw.
                        foreach (ServerNodeViewModel serverNodeViewModel in nodeViewModel.Servers.ToArray())
                        {
                            nodeViewModel.Servers.Remove(serverNodeViewModel);
                            serverNodeViewModel.Server.Updated -= OnServerUpdated;

                            // The selected node is kept undisposed, so the server that
                            // SelectedDiscoveredServer may still reference is not disconnected.
                            if (!serverNodeViewModel.Equals(selectedNode))
                            {
                                serverNodeViewModel.Dispose();
                            }
                        }
                    }
                }
            });
        }
    }


    private void Search()
    {
        switch (SearchPanelMode)
        {
            // Default is never set by this class. Reaching it means the mode was changed from
            // outside the toggle.
            case ShowSearchPanelMode.Default:
                {
                    throw new InvalidOperationException();
                }

            case ShowSearchPanelMode.Always:
                {
                    SearchPanelMode = ShowSearchPanelMode.Never;
                    break;
                }

            case ShowSearchPanelMode.Never:
                {
                    SearchPanelMode = ShowSearchPanelMode.Always;
                    break;
                }
            default:
                {
                    throw new ArgumentOutOfRangeException();
                }
        }
    }


    private void Collapse()
    {
        (SelectedNode as ServerGroupNodeViewModel)?.Collapse();
    }


    private bool CanCollapse()
    {
        return SelectedNode is ServerGroupNodeViewModel;
    }


    private void Expand()
    {
        (SelectedNode as ServerGroupNodeViewModel)?.Expand();
    }


    private bool CanExpand()
    {
        return SelectedNode is ServerGroupNodeViewModel;
    }


    private bool IsUsed(Client.DataInterfaces.Server.IServerDataInterface server)
    {
        // A server counts as unused when it is null or when no used identifiers have been
        // supplied.
        return (server != null) && (UsedDataInterfaceIdentifiers != null) && UsedDataInterfaceIdentifiers.Contains(server.Identifier);
    }


    private static readonly Logger _logger = LoggerProvider.GetLogger();

    private void OnServerDiscovered(IServerBrowser list, EventArgs<ServerIdentifier> args)
    {
        // The event carries only an identifier. The server object is looked up in the browser by
        // that identifier.
        var server = list[args.Data];

        _logger.Information($"The server '{server.InstanceName}' was found.");

        // Building the node reads server properties, so that work runs as a monitored task rather
        // than inside the browser event.
        MonitoredTask.ExecuteTask(() => OnGetServerInfoResult(server), "OnServerDiscovered");
    }


    private void OnServerDisappeared(IServerBrowser list, EventArgs<ServerIdentifier> args)
    {
        _applicationEnvironmentService.DispatcherInvoke(() =>
        {
            lock (_serversLock)
            {
                foreach (var nodeViewModel in ServerGroups)
                {
                    // SingleOrDefault would throw if one group held two nodes with the same
                    // identifier. The Any check in OnGetServerInfoResult prevents that.
                    ServerNodeViewModel? serverNodeViewModel = nodeViewModel.Servers.SingleOrDefault(s => object.Equals(s.Server.Identifier, args.Data));

                    if (serverNodeViewModel != null)
                    {
                        nodeViewModel.Servers.Remove(serverNodeViewModel);
                        serverNodeViewModel.Server.Updated -= OnServerUpdated;
                        serverNodeViewModel.Dispose();
                        // A server sits in at most one group, so the search stops after the first
                        // match.
                        break;
                    }
                }
            }
        });
    }


    private void OnServerUpdated(Lantaria.Client.DataInterfaces.Server.IServerDataInterface server, System.EventArgs e)
    {
        _applicationEnvironmentService.DispatcherInvoke(() =>
        {
            lock (_serversLock)
            {
                // The group is chosen from server.IsLocal. The add path instead uses the node's
                // own loopback check.
                var nodeViewModel = server.IsLocal ? _localNodeViewModel : _remoteNodeViewModel;
                var serverNodeViewModel = nodeViewModel.Servers.SingleOrDefault(s => object.Equals(s.Server.Identifier, server.Identifier));

                if (serverNodeViewModel != null)
                {
                    // Node properties are a snapshot taken in the constructor, so a fresh node
                    // replaces the old one. The old node is not disposed, because that would
                    // disconnect the server the new node still wraps. The refreshed node moves to
                    // the end of the list.
                    nodeViewModel.Servers.Remove(serverNodeViewModel);
                    serverNodeViewModel.Server.Updated -= OnServerUpdated;

                    nodeViewModel.Servers.Add(new ServerNodeViewModel(server, IsUsed(server)));
                    // The handler is detached above and attached again here, so each server keeps
                    // exactly one Updated handler.
                    server.Updated += OnServerUpdated;
                }
            }
        });
    }


    private void OnGetServerInfoResult(Lantaria.Client.DataInterfaces.Server.IServerDataInterface server)
    {
        ServerNodeViewModel? serverNodeViewModel = null;
        var addedToGui = false;

        try
        {
            // This can throw, for example on a null server. serverNodeViewModel then stays null,
            // and the server is cleaned up directly below.
            serverNodeViewModel = new ServerNodeViewModel(server, IsUsed(server));

            var serverDisplayName = server.DisplayName;

            _applicationEnvironmentService.DispatcherInvoke(() =>
            {
                lock (_serverBrowserLock)
                {
                    // Browsing has stopped, so the node is not added. The cleanup below then
                    // disposes it.
                    if (_serverBrowser == null)
                    {
                        return;
                    }

                    lock (_serversLock)
                    {
                        var nodeViewModel = serverNodeViewModel.IsLocal ? _localNodeViewModel : _remoteNodeViewModel;

                        // Repeated discoveries of the same identifier are dropped. The duplicate
                        // node is then disposed below.
                        if (!nodeViewModel.Servers.Any(s => object.Equals(s.Server.Identifier, serverNodeViewModel.Server.Identifier)))
                        {
                            nodeViewModel.Servers.Add(serverNodeViewModel);
                            serverNodeViewModel.Server.Updated += OnServerUpdated;
                            addedToGui = true;

                            _logger.Debug($"The server '{serverDisplayName}' was added.");
                        }
                    }
                }
            });
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
        }

        // addedToGui is set inside the dispatched delegate and read after DispatcherInvoke
        // returns. If the node was not added, its server is released here, either directly or
        // through the node's Dispose.
        if (!addedToGui)
        {
            if (serverNodeViewModel == null)
            {
                server.Disconnect();
                server.Dispose();
            }
            else
            {
                serverNodeViewModel.Dispose();
            }
        }
    }
}


/// <summary>
/// A tree group that holds server nodes and tracks whether it is expanded. Two groups are equal
/// when their names match.
/// </summary>
public class ServerGroupNodeViewModel : ServerBrowserNodeViewModel, IEquatable<ServerGroupNodeViewModel>
{
    public override string Name { get; }

    public ObservableCollection<ServerNodeViewModel> Servers { get; } = new ObservableCollection<ServerNodeViewModel>();

    public bool ExpandState
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public ServerGroupNodeViewModel(string name)
    {
        Name = name;
        // Groups start expanded.
        ExpandState = true;
    }

    public void Collapse()
    {
        ExpandState = false;
    }

    public void Expand()
    {
        ExpandState = true;
    }

    public bool Equals(ServerGroupNodeViewModel? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return string.Equals(Name, other.Name);
    }
}


/// <summary>
/// An immutable snapshot of one server's display data, taken at construction. OnServerUpdated
/// replaces the node instead of changing it.
/// </summary>
public class ServerNodeViewModel : ServerBrowserNodeViewModel, IEquatable<ServerNodeViewModel>
{
    private static string FormatAddresses(IEnumerable<EndPoint> endPoints)
    {
        return TcpUtil.GetEndPointIpAddressesAsString(endPoints);
    }


    private static string FormatVersion(string version, bool isVersionCompatible)
    {
        if (!isVersionCompatible)
        {
            // An incompatible server shows its version wrapped in the localized
            // ServerNotCompatible format, with the version as the first argument.
            return string.Format(ConnectToServerResources.ServerNotCompatible, version);
        }

        return version;
    }


    public ServerNodeViewModel(Lantaria.Client.DataInterfaces.Server.IServerDataInterface server, bool isUsed)
    {
        Server = server ?? throw new ArgumentNullException(nameof(server));

        IsUsed = isUsed;

        ServerName = Server.InstanceName;
        ServerVersion = FormatVersion(Server.Version, Server.IsVersionCompatible);
        HostName = Server.Host.Name;
        IpAddress = FormatAddresses(Server.EndPoints);
        // A host is local when any of its addresses equals the IPv4 loopback. That decides which
        // group a new node joins.
        IsLocal = Server.Host.Addresses.Any(a => a.Equals(IPAddress.Loopback));
        // For a host named srv with address text A, this gives "srv (A)". If the name equals the
        // address text, only the address is shown.
        NetworkLocation = Server.Host.Name != IpAddress ? Server.Host.Name + " (" + IpAddress + ")" : IpAddress;
        IsCompatible = Server.IsVersionCompatible;
    }


    public override string Name => ServerName;


    public string HostName { get; }


    public string IpAddress { get; }


    public string ServerName { get; }


    public string ServerVersion { get; }


    public string NetworkLocation { get; }


    public bool IsLocal { get; }


    public bool IsCompatible { get; }


    public bool IsUsed { get; }


    public Lantaria.Client.DataInterfaces.Server.IServerDataInterface Server { get; }


    public bool Equals(ServerNodeViewModel? other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Equality ignores the server object and its identifier. Nodes with the same instance name
        // and host name count as equal.
        return string.Equals(ServerName, other.ServerName) && string.Equals(HostName, other.HostName);
    }


    /// <summary>
    /// The node owns the server. Disposing the node disconnects and disposes it, so a server shared
    /// with another live node must not be disposed through this node.
    /// </summary>
    public void Dispose()
    {
        Server.Disconnect();
        Server.Dispose();
    }
}
