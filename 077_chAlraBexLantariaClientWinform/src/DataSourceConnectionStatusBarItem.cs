/*
 * Shows a data provider's overall connection state as the glyph and caption of a DevExpress bar
 * button. Assigning DataProvider detaches the handlers from the old provider, refreshes the
 * display, and then attaches the handlers to the new provider. The provider's connection-change
 * and data-source-change events both lead to the same refresh. Each refresh is posted to the UI
 * thread through the bar manager's form, and it is skipped while the item has no Manager. In the
 * partially connected state, a one-second timer alternates between two images so the icon blinks;
 * the other states stop the timer.
 */
using System;
using System.Linq;
using System.Timers;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Winform.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;
  /// <summary>
  /// A bar item for the data source connection status.
  /// </summary>
  public class DataSourceConnectionStatusBarItem : BarButtonItem
  {
    /// <summary>
    /// Provider being observed. Null is allowed and is shown as an empty data-source collection.
    /// </summary>
    private IDataHandlingDataProvider _dataProvider;

    /// <summary>
    /// System.Timers.Timer raises Elapsed outside the UI thread, so its handler posts the glyph
    /// change back through the form.
    /// </summary>
    private Timer _timer;
    /// <summary>
    /// Blink phase, flipped on each tick. When it is true, the next tick shows the placeholder
    /// image. It is not reset when the timer stops, so a later blink run continues from the phase
    /// it stopped at.
    /// </summary>
    private bool _isShowingPlaceholder;

    /// <see cref="DataProvider">Property</see>
    public IDataHandlingDataProvider DataProvider
    {
      get
      {
        return _dataProvider;
      }
      set
      {
        // Handlers are removed while the field still holds the old provider, so they come off the
        // object they were added to.
        UnregisterDataProviderEvents();
        _dataProvider = value;
        UpdateConnectionStatus();
        RegisterDataProviderEvents();
      }
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="DataSourceConnectionStatusBarItem"></see> class.
    /// </summary>
    public DataSourceConnectionStatusBarItem() : this(null) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSourceConnectionStatusBarItem"></see> class.
    /// </summary>
    /// <param name="dataProvider">The data provider.</param>
    public DataSourceConnectionStatusBarItem(IDataHandlingDataProvider dataProvider)
    {
      InitializeComponent();
      // Goes through the property setter, so the initial provider gets the same refresh and
      // registration. If Manager is not set yet, that refresh does nothing until the provider
      // raises an event.
      DataProvider = dataProvider;
    }


    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      UnregisterDataProviderEvents();
      if (_timer != null)
      {
        // Stopping the timer ends the blinking so no further ticks reach the disposed item.
        if (_timer.Enabled) { _timer.Stop(); }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      _timer = new Timer { Interval = 1000 };
      _timer.Elapsed += OnTimerElapsed;
      PaintStyle = BarItemPaintStyle.CaptionGlyph;
    }

    private void RegisterDataProviderEvents()
    {
      if (_dataProvider == null) { return; }
      _dataProvider.ConnectionsChanged += OnDataProviderConnectionsChanged;
      _dataProvider.DataSourcesChanged += OnDataProviderDataSourcesChanged;
    }

    private void UnregisterDataProviderEvents()
    {
      if (_dataProvider == null) { return; }
      _dataProvider.ConnectionsChanged -= OnDataProviderConnectionsChanged;
      _dataProvider.DataSourcesChanged -= OnDataProviderDataSourcesChanged;
    }

    private void UpdateConnectionStatus()
    {
      // With no provider, an empty collection is passed, and its ConnectionState picks the branch
      // below.
      SetConnectionStatus(_dataProvider != null ? _dataProvider.DataSources : new DataSourcesReadOnlyCollection());
    }

    private void SetConnectionStatus(DataSourcesReadOnlyCollection dataSources)
    {
      var manager = Manager;
      // Without a Manager there is no form to post to, so the shown state is left as it was until
      // the next event.
      if (manager == null) { return; }
      manager.Form.BeginInvokeInMainThread(() =>
      {
        switch (dataSources.ConnectionState)
        {
          case DataSourcesConnectionState.AllConnected:
            Glyph = Resources.connection_connected;
            _timer.Stop();

            // Example: a single configured source that is connected gives the caption "Name:
            // ConnectionText". Three connected sources give the generic all-connected text.
            var connectedDataSources = dataSources.Where(s => s.IsConnected);
            Caption = (connectedDataSources.Count() == 1)
              ? GetSingleDataSourceConnectionStatus(connectedDataSources.Single())
              : Resources.ConnectionStatus_AllDataSourcesConnected;
            break;
          case DataSourcesConnectionState.NotConnected:
            Glyph = Resources.connection_disconnected;
            _timer.Stop();

            Caption = Resources.ConnectionStatus_AllDataSourcesDisconnected;
            break;
          case DataSourcesConnectionState.PartiallyConnected:
            Glyph = Resources.connection_recovering;
            // Calling Start on a running timer keeps it running, so repeated partial-connection
            // events do not restart the blink.
            _timer.Start();

            // Example: 2 of 3 sources connected passes 2 and 3 into the localized format string.
            Caption = string.Format(Resources.ConnectionStatus_DataSourcesAvailable, dataSources.ConnectedDataSourcesCount,
              dataSources.Count);
            break;
          default:
            // Thrown inside the posted callback on the UI thread, not in the code that triggered
            // the refresh.
            throw new NotSupportedException();
        }
      });
    }

    private static string GetSingleDataSourceConnectionStatus(IDataSource dataSource)
    {
      return dataSource.Name + ": " + dataSource.ConnectionText;
    }

    private void OnDataProviderConnectionsChanged(IDataHandlingDataProvider sender, EventArgs args)
    {
      UpdateConnectionStatus();
    }

    private void OnDataProviderDataSourcesChanged(IDataHandlingDataProvider sender, EventArgs args)
    {
      UpdateConnectionStatus();
    }

    private void OnTimerElapsed(object sender, EventArgs e)
    {
      var manager = Manager;
      if (manager == null) { return; }
      manager.Form.BeginInvokeInMainThread(() =>
      {
        // A tick queued before the timer was stopped must not overwrite the current icon.
        if (!_timer.Enabled) { return; }
        // With the flag initially false, the first tick shows the recovering image, and the next
        // tick shows the placeholder.
        Glyph = _isShowingPlaceholder ? Resources.connection_placeholder : Resources.connection_recovering;
        _isShowingPlaceholder = !_isShowingPlaceholder;
      });
    }
  }
}
