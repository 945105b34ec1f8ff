/*
 * Shows the servers that a background server browser discovers as rows in a grid. The rows are
 * grouped by whether the server is local or on the network, and they are sorted so that compatible
 * servers come first. The browser is created when the control loads and does nothing until
 * StartBrowsing subscribes to its added and removed events. Each discovered server is turned into
 * a ServerInfo snapshot on a monitored task and added to the bound list on the UI thread. Removing
 * a row disposes its snapshot, which disconnects its server. Grid handlers turn focus changes,
 * clicks and double clicks into the control's public events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Threading;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Controls
{
  using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties.Resources;
  public class ServerBrowserControl : XtraUserControl
  {
    private const string NETWORK_LOCATION_FIELD_NAME = "NetworkLocation";
    private const string SERVER_VERSION_FIELD_NAME = "ServerVersion";

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof (ServerBrowserControl));
    /// <summary>
    /// Stays null until OnLoad runs outside design mode, so StartBrowsing does nothing before the
    /// control has loaded; it is set back to null when the control is disposed.
    /// </summary>
    private IServerBrowser _serverBrowser;
    /// <summary>
    /// Every add and remove on this list happens inside InvokeIfRequired under a lock on the list,
    /// so the bound grid only sees changes on the UI thread.
    /// </summary>
    private readonly BindingList<ServerInfo> _boundServerList;
    /// <summary>
    /// Holds the row last reported through ServerSelectionChanged. The comparison is by reference,
    /// so a row rebuilt by OnServerUpdated counts as a new selection.
    /// </summary>
    private ServerInfo _currentServerInfo;
    private bool _isBrowsing;
    /// <summary>
    /// Guards _serverBrowser and _isBrowsing together, so that subscribing, unsubscribing and
    /// disposing the browser cannot interleave.
    /// </summary>
    private readonly object _syncLock = new object();

    private IContainer components;
    private GridControl m_gridServers;
    private GridView m_viewMain;
    private GridColumn m_colHostName;
    private GridColumn m_colIpAddress;
    private GridColumn m_colServerName;
    private GridColumn m_colServerVersion;
    private GridColumn m_colNetworkLocation;
    private RepositoryItemCheckEdit m_repositoryItemCheckEditIsLocal;
    private GridColumn m_colIsCompatible;
    private GridColumn m_colIsLocal;
    private RepositoryItemCheckEdit m_repositoryItemCheckEditIsCompatible;

    public ServerBrowserControl()
    {
      InitializeComponent();
      _boundServerList = new BindingList<ServerInfo>();
      m_gridServers.DataSource = _boundServerList;
    }

    [Category("Behavior")]
    public event EventHandler ServerSelectionChanged;

    [Category("Behavior")]
    public event EventHandler ServerRowClicked;

    [Category("Behavior")]
    public event EventHandler ServerClick;

    [Category("Behavior")]
    public event EventHandler<ServerBrowserControl, ch.AlraBex.Lantaria.EventArgs<IServerDataInterface>> ServerDoubleClick;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IServerDataInterface SelectedServer
    {
      get
      {
        // Returns a server only when exactly one row is selected and that row's server has a
        // compatible version. A group row or an incompatible row yields null.
        lock (m_gridServers)
        {
          var hostInfoView = m_gridServers.MainView as ColumnView;
          if (hostInfoView != null && hostInfoView.SelectedRowsCount == 1)
          {
            var serverInfo = hostInfoView.GetRow(hostInfoView.FocusedRowHandle) as ServerInfo;
            if (serverInfo != null && serverInfo.Server.IsVersionCompatible)
            {
              return serverInfo.Server;
            }
          }
          return null;
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<IDataInterfaceIdentifier> UsedDataInterfaceIdentifiers { get; set; }

    public void StartBrowsing()
    {
      lock (_syncLock)
      {
        // The _isBrowsing check stops repeated calls from subscribing the handlers twice.
        // Subscribing happens before StartBrowsing so that no early ServerAdded event is missed.
        if (_serverBrowser != null && !_isBrowsing)
        {
          _serverBrowser.ServerAdded += OnServerDiscovered;
          _serverBrowser.ServerRemoved += OnServerDisappeared;
          _serverBrowser.StartBrowsing();
          _isBrowsing = true;
        }
      }
    }

    public void StopBrowsing(bool wizardCancelled)
    {
      this.InvokeIfRequired(() =>
      {
        lock (_syncLock)
        {
          if (_serverBrowser != null && _isBrowsing)
          {
            // The flag is cleared before unsubscribing, so a discovery already running on a task
            // sees it and discards its server.
            _isBrowsing = false;
            _serverBrowser.ServerAdded -= OnServerDiscovered;
            _serverBrowser.ServerRemoved -= OnServerDisappeared;
            _serverBrowser.StopBrowsing();
            lock (_boundServerList)
            {
              // Removes every row except the selected compatible one, or all rows when
              // wizardCancelled is true. Example: with three rows and one compatible row selected,
              // two are disposed. If nothing valid is selected, selectedServer is null and all
              // rows are removed. The row that is kept stays subscribed to Updated.
              var selectedServer = SelectedServer;
              var serverInfos = _boundServerList
                .Where(s => wizardCancelled || !Equals(s.Server.Identifier, selectedServer?.Identifier))
                .ToArray();
              foreach (var serverInfo in serverInfos)
              {
                _boundServerList.Remove(serverInfo);
                serverInfo.Server.Updated -= OnServerUpdated;
                serverInfo.Dispose();
              }
            }
          }
        }
      });
    }

    public void Filter(string searchedText)
    {
      m_viewMain.FilterOnAllColumns(searchedText);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (!DesignMode)
      {
        lock (_syncLock)
        {
          _serverBrowser = new ServerBrowser();
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        lock (_syncLock)
        {
          if (_serverBrowser != null)
          {
            // Passing false keeps the selected row's server connected. The loop below then drops
            // the Updated subscription of every server still in the browser, which includes the
            // kept one.
            StopBrowsing(false);
            foreach (var server in _serverBrowser)
            {
              server.Updated -= OnServerUpdated;
            }
            _serverBrowser.Dispose();
            _serverBrowser = null;
          }
        }
      }
      catch (Exception exception)
      {
        // Failures while tearing down the browser are only logged, so that the base Dispose and
        // the disposal of components still run.
        _logger.Debug(exception, "GUI thread tried to stop the server browsing, but it is not running any longer.");
      }

      if (disposing)
      {
        components?.Dispose();
      }

      base.Dispose(disposing);
    }

    private bool IsUsed(IServerDataInterface server)
    {
      // A server counts as used when its identifier is in UsedDataInterfaceIdentifiers; while that
      // list is null, no server is used. Used rows are drawn in bold.
      return server != null &&
             UsedDataInterfaceIdentifiers != null &&
             UsedDataInterfaceIdentifiers.Contains(server.Identifier);
    }

    /// <summary>
    /// Holds an immutable snapshot of one server for a grid row. Changes to the server are shown by
    /// replacing the whole row, and disposing the snapshot disconnects and disposes the server it
    /// wraps.
    /// </summary>
    private class ServerInfo : IDisposable
    {
      public ServerInfo(IServerDataInterface server, bool isUsed)
      {
        Server = server ?? throw new ArgumentNullException(nameof (server));
        IsUsed = isUsed;
        ServerName = Server.InstanceName;
        ServerVersion = FormatVersion(Server.Version, Server.IsVersionCompatible);
        HostName = Server.Host.Name;
        IpAddress = FormatAddresses(Server.EndPoints);
        // Only the IPv4 loopback address is compared, so a host that lists only other addresses
        // shows as Network.
        IsLocal = Server.Host.Addresses.Any(a => a.Equals(IPAddress.Loopback));
        // When the host name is the same text as the address string, only the address is shown.
        // Otherwise it reads as the host name followed by the addresses in parentheses.
        NetworkLocation = Server.Host.Name != IpAddress
                            ? $"{Server.Host.Name} ({IpAddress})"
                            : IpAddress;
        IsCompatible = Server.IsVersionCompatible;
      }

      public string HostName { get; }

      public string IpAddress { get; }

      public string ServerName { get; }

      public string ServerVersion { get; }

      public string NetworkLocation { get; }

      public bool IsLocal { get; }

      public bool IsCompatible { get; }

      public bool IsUsed { get; }

      public IServerDataInterface Server { get; }

      public void Dispose()
      {
        Server.Disconnect();
        Server.Dispose();
      }

      private static string FormatAddresses(IEnumerable<EndPoint> endPoints)
      {
        return TcpUtil.GetEndPointIpAddressesAsString(endPoints);
      }

      private static string FormatVersion(string version, bool isVersionCompatible)
      {
        if (!isVersionCompatible)
        {
          // Incompatible versions are wrapped in a resource format string, so the version column
          // tells the user why the row is greyed.
          return string.Format(Resources.ServerBrowserControl_NotCompatibleVersion, version);
        }
        return version;
      }
    }

    private void OnServerDiscovered(IServerBrowser list, ch.AlraBex.Lantaria.EventArgs<ServerIdentifier> args)
    {
      // The server is looked up in the browser by its identifier. Building the row is moved to a
      // monitored task so the browser's event thread is not held while the snapshot reads the
      // server.
      var server = list[args.Data];
      _logger.Information("New " + server.InstanceName + " detected -> try to get its info.");
      MonitoredTask.ExecuteTask(() => OnGetServerInfoResult(server), "ServiceBrowserControl.GetServerInfoResult");
    }

    private void OnGetServerInfoResult(IServerDataInterface server)
    {
      ServerInfo serverInfo = null;
      var addedToGui = false;
      // Ownership rule: every discovered server either ends up owned by a row or is disconnected
      // and disposed in finally. This covers a disposed browser, stopped browsing, a control that
      // is being disposed, a duplicate identifier, and an exception.
      try
      {
        serverInfo = new ServerInfo(server, IsUsed(server));
        var serverDisplayName = server.DisplayName;

        this.InvokeIfRequired(() =>
        {
          lock (_syncLock)
          {
            // This check runs on the UI thread under _syncLock, after the task may have been
            // delayed, because Dispose or StopBrowsing could have run in the meantime.
            if (_serverBrowser == null)
            {
              _logger.Debug("Server alias " + serverDisplayName + " not added to grid because the serverbrowser is disposed!");
              return; // serverbrowser is disposed - bail before doing anything with it.
            }
            
            lock (_boundServerList)
            {
              if (!_isBrowsing || Disposing || IsDisposed)
              {
                _logger.Debug("Server alias " + serverDisplayName + " not added to grid because browsing has already been stopped.");
                return; // not running any longer!
              }
              // Identifiers are kept unique in the list, which the SingleOrDefault lookups in the
              // removal and update handlers rely on.
              if (!_boundServerList.Any(s => Equals(s.Server.Identifier, serverInfo.Server.Identifier)))
              {
                _boundServerList.Add(serverInfo);
                serverInfo.Server.Updated += OnServerUpdated;

                // Scrolls back to the top after each add so that, with groups expanded and columns
                // re-fitted, the newest sorted view shows from its first row.
                m_viewMain.ExpandAllGroups();
                m_viewMain.BestFitColumns();
                m_viewMain.TopRowIndex = 0;

                addedToGui = true;
                _logger.Debug("Server alias " + serverDisplayName + " added to grid.");
              }
            }
          }
        });
      }
      catch (Exception exception)
      {
        _logger.Error(exception);
      }
      finally
      {
        if (!addedToGui)
        {
          // When the ServerInfo constructor throws, there is no snapshot to dispose, so the server
          // is released directly.
          if (serverInfo == null)
          {
            server.Disconnect();
            server.Dispose();
          }
          else
          {
            serverInfo.Dispose();
          }
        }
      }
    }

    private void OnServerDisappeared(IServerBrowser list, ch.AlraBex.Lantaria.EventArgs<ServerIdentifier> args)
    {
      this.InvokeIfRequired(() =>
      {
        lock (_boundServerList)
        {
          var serverInfo = _boundServerList.SingleOrDefault(s => Equals(s.Server.Identifier, args.Data));
          if (serverInfo != null)
          {
            _boundServerList.Remove(serverInfo);
            serverInfo.Server.Updated -= OnServerUpdated;
            // Disposing also disconnects the server, so a vanished server's connection is closed
            // together with its row.
            serverInfo.Dispose();
          }
        }
      });
    }

    private void OnServerUpdated(IServerDataInterface server, EventArgs e)
    {
      this.InvokeIfRequired(() =>
      {
        lock (_boundServerList)
        {
          // The old snapshot is not disposed, because that would disconnect the server the new row
          // still uses. Unsubscribing before subscribing again keeps exactly one Updated
          // subscription.
          var serverInfo = _boundServerList.SingleOrDefault(s => Equals(s.Server.Identifier, server.Identifier));
          if (serverInfo != null)
          {
            _boundServerList.Remove(serverInfo);
            serverInfo.Server.Updated -= OnServerUpdated;
            _boundServerList.Add(new ServerInfo(server, IsUsed(server)));
            server.Updated += OnServerUpdated;
          }
        }
      });
    }

    private void OnRowClick(object sender, RowClickEventArgs e)
    {
      // The event is raised only for data rows; a click on a group row does nothing.
      if (ServerRowClicked != null && ((GridView)sender).GetRow(e.RowHandle) is ServerInfo)
      {
        ServerRowClicked(this, EventArgs.Empty);
      }
    }

    private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      if ((e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle) ||
          (e.FocusedRowHandle == DevExpress.XtraGrid.GridControl.NewItemRowHandle))
      {
        return;
      }

      var gridView = (GridView)sender;
      // Negative handles are group rows, and focus is moved off them onto a data row. int.MinValue
      // means there was no previous focus, so the first row is used. When the mouse button is not
      // down, the step follows the keyboard direction. Example: from visible index 4 (handle 2) up
      // to a group at index 3, prevIx 4 > nextIx 3 gives handle 1. The result is clamped to the
      // range of data rows.
      if (e.FocusedRowHandle < 0)
      {
        int nextHandle;
        if (e.PrevFocusedRowHandle == int.MinValue)
        {
          nextHandle = 0;
        }
        else if ((Control.MouseButtons == MouseButtons.Left) || (Control.MouseButtons == MouseButtons.Right))
        {
          // User made the focus on a group row by clicking on it : don't force focus on another row.
          nextHandle = e.PrevFocusedRowHandle;
        }
        else
        {
          var prevIx = gridView.GetVisibleIndex(e.PrevFocusedRowHandle);
          var nextIx = gridView.GetVisibleIndex(e.FocusedRowHandle);
          if (prevIx > nextIx)
          {
            nextHandle = e.PrevFocusedRowHandle - 1;
          }
          else
          {
            nextHandle = e.PrevFocusedRowHandle + 1;
          }

          if (nextHandle < 0)
          {
            nextHandle = 0;
          }

          if (nextHandle >= gridView.DataRowCount)
          {
            nextHandle = gridView.DataRowCount - 1;
          }
        }

        // The extra check covers an empty grid, where DataRowCount - 1 is -1. Setting the handle
        // raises this handler again for the new row, and that call sends the selection
        // notification.
        gridView.FocusedRowHandle = nextHandle < 0 ? 0 : nextHandle;
      }

      if (ServerSelectionChanged != null)
      {
        // Could be a group row - here we check that it is a 1-line server entry
        if (gridView.GetRow(e.FocusedRowHandle) is ServerInfo newServerInfo && !newServerInfo.Equals(_currentServerInfo))
        {
          _currentServerInfo = newServerInfo;
          ServerSelectionChanged(this, EventArgs.Empty);
        }
      }
    }

    private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      var serverInfo = ((GridView)sender).GetRow(e.RowHandle) as ServerInfo;
      // These two columns keep their fixed grey from the designer. The other columns turn dim grey
      // for incompatible servers and bold for used ones.
      if (serverInfo != null && e.Column.FieldName != NETWORK_LOCATION_FIELD_NAME && e.Column.FieldName != SERVER_VERSION_FIELD_NAME)
      {
        e.Appearance.ForeColor = serverInfo.Server.IsVersionCompatible ? System.Drawing.Color.Black : System.Drawing.Color.DimGray;
        e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, serverInfo.IsUsed ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
      }
    }

    private void OnGridServersClick(object sender, EventArgs e)
    {
      ServerClick?.Invoke(this, EventArgs.Empty);
    }

    private void OnDoubleClick(object sender, EventArgs e)
    {
      if (ServerDoubleClick != null)
      {
        // The click position is hit-tested against the view, so a double click on a header or
        // empty space raises nothing. Only compatible servers are passed on, matching
        // SelectedServer.
        var mousePosInControl = m_gridServers.PointToClient(Control.MousePosition);
        GridHitInfo gridHitInfo = m_viewMain.CalcHitInfo(mousePosInControl);

        if (gridHitInfo.InRow || gridHitInfo.InRowCell)
        {
          ServerInfo info;
          lock (m_gridServers)
          {
            info = m_viewMain.GetRow(gridHitInfo.RowHandle) as ServerInfo;
          }
          if ((info != null) && info.Server.IsVersionCompatible)
          {
            ServerDoubleClick(this, new ch.AlraBex.Lantaria.EventArgs<IServerDataInterface>(info.Server));
          }
        }
      }
    }

    private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      // The sort commands are removed from the column header menu, so the menu cannot replace the
      // local, compatible and host-name order set in InitializeComponent.
      if (e.Menu != null && e.Menu.MenuType == GridMenuType.Column)
      {
        foreach (DXMenuItem t in e.Menu.Items)
        {
          var item = t.Tag;
          if (item is GridStringId gridStringId)
          {
            switch (gridStringId)
            {
              // Hide the sorting commands from the Popup Menu
              case GridStringId.MenuColumnSortAscending:
              case GridStringId.MenuColumnSortDescending:
                t.Visible = false;
                break;
            }
          }
        }
      }
    }

    private void OnViewMainGroupRowCollapsing(object sender, RowAllowEventArgs e)
    {
      // Together with the hidden expand buttons and AutoExpandAllGroups, this keeps every group
      // open, so all servers stay visible.
      e.Allow = false;
    }

    /// <summary>
    /// GroupCount 1 groups by the first sort column, IsLocal. GroupFormat "{1}" shows only that
    /// column's display text, which is "Local" or "Network" from the check edit. IsCompatible is
    /// drawn as one of two images rather than a check box.
    /// </summary>
    private void InitializeComponent()
    {
      m_gridServers = new GridControl();
      m_viewMain = new GridView();
      m_colHostName = new GridColumn();
      m_colIpAddress = new GridColumn();
      m_colIsCompatible = new GridColumn();
      m_repositoryItemCheckEditIsCompatible = new RepositoryItemCheckEdit();
      m_colServerName = new GridColumn();
      m_colNetworkLocation = new GridColumn();
      m_colServerVersion = new GridColumn();
      m_colIsLocal = new GridColumn();
      m_repositoryItemCheckEditIsLocal = new RepositoryItemCheckEdit();
      ((ISupportInitialize)m_gridServers).BeginInit();
      ((ISupportInitialize)m_viewMain).BeginInit();
      ((ISupportInitialize)m_repositoryItemCheckEditIsCompatible).BeginInit();
      ((ISupportInitialize)m_repositoryItemCheckEditIsLocal).BeginInit();
      SuspendLayout();
      // 
      // m_gridServers
      // 
      m_gridServers.Dock = DockStyle.Fill;
      m_gridServers.EmbeddedNavigator.Margin = new Padding(5);
      m_gridServers.Location = new Point(0, 0);
      m_gridServers.MainView = m_viewMain;
      m_gridServers.Margin = new Padding(5);
      m_gridServers.Name = "m_gridServers";
      m_gridServers.RepositoryItems.AddRange(new RepositoryItem[] { m_repositoryItemCheckEditIsLocal, m_repositoryItemCheckEditIsCompatible });
      m_gridServers.Size = new Size(900, 617);
      m_gridServers.TabIndex = 3;
      m_gridServers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_viewMain });
      m_gridServers.Click += OnGridServersClick;
      // 
      // m_viewMain
      // 
      m_viewMain.Columns.AddRange(new GridColumn[] { m_colHostName, m_colIpAddress, m_colIsCompatible, m_colServerName, m_colNetworkLocation, m_colServerVersion, m_colIsLocal });
      m_viewMain.DetailHeight = 619;
      m_viewMain.FocusRectStyle = DrawFocusRectStyle.RowFocus;
      m_viewMain.GridControl = m_gridServers;
      m_viewMain.GroupCount = 1;
      m_viewMain.GroupFormat = "{1}";
      m_viewMain.Name = "m_viewMain";
      m_viewMain.OptionsBehavior.AllowPixelScrolling = DefaultBoolean.False;
      m_viewMain.OptionsBehavior.AutoExpandAllGroups = true;
      m_viewMain.OptionsBehavior.Editable = false;
      m_viewMain.OptionsBehavior.SmartVertScrollBar = false;
      m_viewMain.OptionsCustomization.AllowFilter = false;
      m_viewMain.OptionsDetail.EnableMasterViewMode = false;
      m_viewMain.OptionsFilter.AllowColumnMRUFilterList = false;
      m_viewMain.OptionsSelection.EnableAppearanceFocusedCell = false;
      m_viewMain.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
      m_viewMain.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      m_viewMain.OptionsView.ShowGroupExpandCollapseButtons = false;
      m_viewMain.OptionsView.ShowGroupPanel = false;
      m_viewMain.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
      m_viewMain.OptionsView.ShowIndicator = false;
      m_viewMain.OptionsView.ShowVerticalLines = DefaultBoolean.False;
      m_viewMain.SortInfo.AddRange(new GridColumnSortInfo[]
      {
        new GridColumnSortInfo(m_colIsLocal, ColumnSortOrder.Descending),
        new GridColumnSortInfo(m_colIsCompatible, ColumnSortOrder.Descending),
        new GridColumnSortInfo(m_colHostName, ColumnSortOrder.Ascending)
      });
      m_viewMain.RowClick += OnRowClick;
      m_viewMain.RowCellStyle += OnRowCellStyle;
      m_viewMain.PopupMenuShowing += OnPopupMenuShowing;
      m_viewMain.GroupRowCollapsing += OnViewMainGroupRowCollapsing;
      m_viewMain.FocusedRowChanged += OnFocusedRowChanged;
      m_viewMain.DoubleClick += OnDoubleClick;
      // 
      // m_colHostName
      // 
      m_colHostName.Caption = "Host Name";
      m_colHostName.FieldName = nameof(ServerInfo.HostName);
      m_colHostName.MinWidth = 33;
      m_colHostName.Name = "m_colHostName";
      m_colHostName.SortMode = ColumnSortMode.DisplayText;
      m_colHostName.Width = 125;
      // 
      // m_colIpAddress
      // 
      m_colIpAddress.Caption = "IP Address";
      m_colIpAddress.FieldName = nameof(ServerInfo.IpAddress);
      m_colIpAddress.MinWidth = 33;
      m_colIpAddress.Name = "m_colIpAddress";
      m_colIpAddress.Width = 125;
      // 
      // m_colIsCompatible
      // 
      m_colIsCompatible.Caption = "Compatible";
      m_colIsCompatible.ColumnEdit = m_repositoryItemCheckEditIsCompatible;
      m_colIsCompatible.FieldName = nameof(ServerInfo.IsCompatible);
      m_colIsCompatible.MinWidth = 33;
      m_colIsCompatible.Name = "m_colIsCompatible";
      m_colIsCompatible.OptionsColumn.FixedWidth = true;
      m_colIsCompatible.Visible = true;
      m_colIsCompatible.VisibleIndex = 0;
      m_colIsCompatible.Width = 68;
      // 
      // m_repositoryItemCheckEditIsCompatible
      // 
      m_repositoryItemCheckEditIsCompatible.AutoHeight = false;
      m_repositoryItemCheckEditIsCompatible.CheckStyle = CheckStyles.UserDefined;
      m_repositoryItemCheckEditIsCompatible.ImageOptions.ImageChecked = Resources.LantariaServer;
      m_repositoryItemCheckEditIsCompatible.ImageOptions.ImageUnchecked = Resources.LantariaServerImcompatible;
      m_repositoryItemCheckEditIsCompatible.Name = "m_repositoryItemCheckEditIsCompatible";
      // 
      // m_colServerName
      // 
      m_colServerName.Caption = "Server Name";
      m_colServerName.FieldName = nameof(ServerInfo.ServerName);
      m_colServerName.MinWidth = 33;
      m_colServerName.Name = "m_colServerName";
      m_colServerName.Visible = true;
      m_colServerName.VisibleIndex = 1;
      m_colServerName.Width = 273;
      // 
      // m_colNetworkLocation
      // 
      m_colNetworkLocation.AppearanceCell.ForeColor = Color.FromArgb(95, 95, 95);
      m_colNetworkLocation.AppearanceCell.Options.UseForeColor = true;
      m_colNetworkLocation.Caption = "Network Location";
      m_colNetworkLocation.FieldName = NETWORK_LOCATION_FIELD_NAME;
      m_colNetworkLocation.MinWidth = 33;
      m_colNetworkLocation.Name = "m_colNetworkLocation";
      m_colNetworkLocation.Visible = true;
      m_colNetworkLocation.VisibleIndex = 2;
      m_colNetworkLocation.Width = 273;
      // 
      // m_colServerVersion
      // 
      m_colServerVersion.AppearanceCell.ForeColor = Color.FromArgb(95, 95, 95);
      m_colServerVersion.AppearanceCell.Options.UseForeColor = true;
      m_colServerVersion.Caption = "Server Version";
      m_colServerVersion.FieldName = SERVER_VERSION_FIELD_NAME;
      m_colServerVersion.MinWidth = 33;
      m_colServerVersion.Name = "m_colServerVersion";
      m_colServerVersion.Visible = true;
      m_colServerVersion.VisibleIndex = 3;
      m_colServerVersion.Width = 282;
      // 
      // m_colIsLocal
      // 
      m_colIsLocal.Caption = "Local";
      m_colIsLocal.ColumnEdit = m_repositoryItemCheckEditIsLocal;
      m_colIsLocal.FieldName = nameof(ServerInfo.IsLocal);
      m_colIsLocal.MinWidth = 33;
      m_colIsLocal.Name = "m_colIsLocal";
      m_colIsLocal.Visible = true;
      m_colIsLocal.VisibleIndex = 3;
      m_colIsLocal.Width = 125;
      // 
      // m_repositoryItemCheckEditIsLocal
      // 
      m_repositoryItemCheckEditIsLocal.AutoHeight = false;
      m_repositoryItemCheckEditIsLocal.DisplayValueChecked = "Local";
      m_repositoryItemCheckEditIsLocal.DisplayValueUnchecked = "Network";
      m_repositoryItemCheckEditIsLocal.Name = "m_repositoryItemCheckEditIsLocal";
      // 
      // ServerBrowserControl
      // 
      AutoScaleDimensions = new SizeF(10f, 23f);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(m_gridServers);
      Margin = new Padding(5);
      Name = "ServerBrowserControl";
      Size = new Size(900, 617);
      ((ISupportInitialize)m_gridServers).EndInit();
      ((ISupportInitialize)m_viewMain).EndInit();
      ((ISupportInitialize)m_repositoryItemCheckEditIsCompatible).EndInit();
      ((ISupportInitialize)m_repositoryItemCheckEditIsLocal).EndInit();
      ResumeLayout(false);
    }
  }
}
