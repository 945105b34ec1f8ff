/*
 * Hosts the systems browser view and copies the view model's selected discovered-device
 * identifiers into a dependency property that a parent can bind to. On Loaded it takes the view
 * model from RootContainer's DataContext and subscribes to its PropertyChanged. On Unloaded it
 * unsubscribes and disposes that view model. Each handler detaches itself, so it runs at most once
 * per control instance. Data flows one way only, from the view model to the control.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.SystemsBrowser
{
    public partial class SystemsBrowserControl : UserControl
    {
        #region fields

        /// <summary>
        /// Written only from view model notifications; a value set on it from outside never reaches
        /// the view model.
        /// </summary>
        public static readonly DependencyProperty SelectedDiscoveredDevicesIdentifiersProperty =
            DependencyProperty.Register(
                nameof(SelectedDiscoveredDevicesIdentifiers),
                typeof(IEnumerable<DiscoveredDeviceIdentifier>),
                typeof(SystemsBrowserControl));

        #endregion

        #region fields

        /// <summary>
        /// Stays null until OnControlLoaded runs, so the unload and change handlers rely on Loaded
        /// having fired first.
        /// </summary>
        private SystemsBrowserViewModel _viewModel;

        #endregion

        #region properties

        public IEnumerable<DiscoveredDeviceIdentifier> SelectedDiscoveredDevicesIdentifiers
        {
            get { return (IEnumerable<DiscoveredDeviceIdentifier>)GetValue(SelectedDiscoveredDevicesIdentifiersProperty); }
            set { SetValue(SelectedDiscoveredDevicesIdentifiersProperty, value); }
        }

        #endregion

        #region constructors

        public SystemsBrowserControl()
        {
            InitializeComponent();

            Loaded += OnControlLoaded;
            Unloaded += OnControlUnloaded;
        }

        #endregion

        #region other methods
        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            // Unhooking here means a later reload does not subscribe again, which matters because
            // the view model is disposed on unload.
            Loaded -= OnControlLoaded;
            // The cast throws if RootContainer's DataContext is of another type, and the next line
            // throws if it is null.
            _viewModel = (SystemsBrowserViewModel)(RootContainer).DataContext;
            _viewModel.PropertyChanged +=
                OnViewModelPropertyChanged;
        }

        private void OnControlUnloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= OnControlUnloaded;
            _viewModel.PropertyChanged -=
                OnViewModelPropertyChanged;
            // Dispose comes after the unsubscribe, so a disposed view model no longer drives this
            // control.
            _viewModel.Dispose();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(SystemsBrowserViewModel.SelectedDiscoveredDevicesIdentifiers))
            {
                // Skips the SetValue when the control already holds an equal value, such as the
                // same instance.
                if (!Equals(SelectedDiscoveredDevicesIdentifiers, _viewModel.SelectedDiscoveredDevicesIdentifiers))
                {
                    SelectedDiscoveredDevicesIdentifiers = _viewModel.SelectedDiscoveredDevicesIdentifiers;
                }
            }
        }

        #endregion

    }
}
