/*
 * Wraps an IDataInterface for binding: its name and icon are copied once, and its connection
 * status text, connected flag and location are cached in properties. Each refresh raises
 * PropertyChanged through helpers on the supplied control. The constructor reads the current
 * values and then subscribes to ConnectionStateChanged. Dispose unsubscribes, and the owner must
 * call it, because until then the data interface's event keeps this object reachable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class DataSourceViewModel :
        INotifyPropertyChanged,
        IDisposable
    {
        /// <summary>
        /// These strings must match the property names exactly, or bound listeners will not pick up
        /// the change.
        /// </summary>
        private const string STATUS_PROPERTY_NAME = "Status";
        private const string IS_CONNECTED_PROPERTY_NAME = "IsConnected";
        private const string LOCATION_PROPERTY_NAME = "Location";

        /// <summary>
        /// Required and never null; only its invoke helpers are used, to raise the change
        /// notifications.
        /// </summary>
        private readonly Control _control;

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Name { get; }

        public string? Status { get; private set; }
        public bool IsConnected { get; private set; }
        public string? Location { get; private set; }

        public Image Icon { get; }

        public IDataInterface DataInterface { get; }

        public DataSourceViewModel(Control control, IDataInterface dataInterface)
        {
            _control = control ?? throw new ArgumentNullException("control");
            DataInterface = dataInterface ?? throw new ArgumentNullException("dataInterface");

            Name = dataInterface.DisplayName;
            Icon = dataInterface.Identifier.Icon;

            // Values are read before subscribing, so the view model has a status and a location
            // even if no state change ever arrives.
            SetStatus();
            SetLocation();

            RegisterDataInterfaceEvents();
        }

        public void Dispose()
        {
            UnregisterDataInterfaceEvents();
        }

        private void RegisterDataInterfaceEvents()
        {
            DataInterface.ConnectionStateChanged += OnDataInterfaceConnectionStateChanged;
        }

        private void UnregisterDataInterfaceEvents()
        {
            DataInterface.ConnectionStateChanged -= OnDataInterfaceConnectionStateChanged;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Status and IsConnected are stored before the notification delegate is queued, so
        /// handlers read the new values. Both come from the connection state, so they are refreshed
        /// together.
        /// </summary>
        private void SetStatus()
        {
            Status = DataInterface.ConnectionState.LocalizedText;
            IsConnected = DataInterface.IsConnected;

            // Both notifications go through one BeginInvokeInMainThread delegate, while
            // SetLocation uses InvokeIfRequired instead.
            _control.BeginInvokeInMainThread(() =>
            {
                NotifyPropertyChanged(STATUS_PROPERTY_NAME);
                NotifyPropertyChanged(IS_CONNECTED_PROPERTY_NAME);
            });
        }

        private void SetLocation()
        {
            Location = DataInterface.Location;

            _control.InvokeIfRequired(() =>
            {
                NotifyPropertyChanged(LOCATION_PROPERTY_NAME);
            });
        }

        /// <summary>
        /// Recovering and Disconnected refresh only the status. Connected also re-reads the
        /// location. Any other state is ignored and leaves the cached values unchanged.
        /// </summary>
        private void OnDataInterfaceConnectionStateChanged(IDataInterface? sender, EventArgs<Lantaria.Connectivity.ConnectedObjectConnectionState> args)
        {
            switch (args.Data)
            {
                case Lantaria.Connectivity.ConnectedObjectConnectionState.Recovering:
                case Lantaria.Connectivity.ConnectedObjectConnectionState.Disconnected:
                    SetStatus();
                    break;
                case Lantaria.Connectivity.ConnectedObjectConnectionState.Connected:
                    SetStatus();
                    SetLocation();
                    break;
            }
        }
    }
}
