/*
 * Hosts a signal-input grid. Its inputs are dependency properties: device, sensor family,
 * coupling, target slot and selected input channel. Each property forwards its new value into the
 * SignalInputListingViewModel that is the DataContext of RootContainer. The view model filters the
 * channel list from those values. Its own SelectedInputChannel changes flow back through a weak
 * PropertyChanged subscription into this control's SelectedInputChannel, so the selection can be
 * bound two-way from outside. Every callback casts RootContainer.DataContext, so that view model
 * must be in place once InitializeComponent has run and before any property is set.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ServiceProvider = ch.AlraBex.Lantaria.Common.Windows.Service.PrismServiceProvider;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Common.Helpers;
using DevExpress.Xpf.Grid;

namespace Lantaria.Configurators.Common.Views.SignalInputs
{
    /// <summary>
    /// Interaction logic for SignalInputListing.xaml
    /// </summary>
    public partial class SignalInputListing : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// The default is null, so the callback fires only once a non-null device is assigned;
        /// until then the view model keeps its own initial Device.
        /// </summary>
        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(
            nameof(Device),
            typeof(IDevice),
            typeof(SignalInputListing),
            new PropertyMetadata(
            null,
            OnSelectedDeviceChangedCallbackChanged));

        public IDevice Device
        {
            get => (IDevice)GetValue(DeviceProperty);
            set => SetValue(DeviceProperty, value);
        }

        /// <summary>
        /// Runs only when the effective value changes. It hard-casts both the sender and
        /// RootContainer.DataContext, so any other DataContext type throws InvalidCastException.
        /// </summary>
        private static void OnSelectedDeviceChangedCallbackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SignalInputListingViewModel)((SignalInputListing)d).RootContainer.DataContext).Device = (IDevice)e.NewValue;
        }

        #endregion Dependency Properties

        #region Dependency Properties

        public static readonly DependencyProperty SensorFamilyProperty = DependencyProperty.Register(
            nameof(SensorFamily),
            typeof(SensorFamily),
            typeof(SignalInputListing),
            new PropertyMetadata(
            null,
            SensorFamilyChangedCallback));

        public SensorFamily SensorFamily
        {
            get => (SensorFamily)GetValue(SensorFamilyProperty);
            set => SetValue(SensorFamilyProperty, value);
        }

        private static void SensorFamilyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SignalInputListingViewModel)((SignalInputListing)d).RootContainer.DataContext).SensorFamily = (SensorFamily)e.NewValue;
        }

        #endregion Dependency Properties

        #region Dependency Properties

        /// <summary>
        /// Unlike the other properties, the default here is SignalCoupling.NotApplicable. Binding
        /// NotApplicable therefore raises no callback, and the view model's Coupling keeps whatever
        /// value it started with.
        /// </summary>
        public static readonly DependencyProperty CouplingProperty = DependencyProperty.Register(
            nameof(Coupling),
            typeof(SignalCoupling),
            typeof(SignalInputListing),
            new PropertyMetadata(
            SignalCoupling.NotApplicable,
            CouplingChangedCallback));

        public SignalCoupling Coupling
        {
            get => (SignalCoupling)GetValue(CouplingProperty);
            set => SetValue(CouplingProperty, value);
        }

        private static void CouplingChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SignalInputListingViewModel)((SignalInputListing)d).RootContainer.DataContext).Coupling = (SignalCoupling)e.NewValue;
        }

        #endregion Dependency Properties

        #region Dependency Properties

        public static readonly DependencyProperty TargetSlotProperty = DependencyProperty.Register(
            nameof(TargetSlot),
            typeof(ISlot),
            typeof(SignalInputListing),
            new PropertyMetadata(
            null,
            TargetSlotChangedCallback));

        public ISlot TargetSlot
        {
            get => (ISlot)GetValue(TargetSlotProperty);
            set => SetValue(TargetSlotProperty, value);
        }

        private static void TargetSlotChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SignalInputListingViewModel)((SignalInputListing)d).RootContainer.DataContext).TargetSlot = (ISlot)e.NewValue;
        }

        #endregion Dependency Properties



        #region Dependency Properties

        /// <summary>
        /// This is a two-way link: the callback pushes the value down to the view model, and
        /// OnViewModelPropertyChanged pushes view-model changes back up. The round trip ends
        /// because setting a dependency property to its current value raises no change callback.
        /// </summary>
        public static readonly DependencyProperty SelectedInputChannelProperty = DependencyProperty.Register(
            nameof(SelectedInputChannel),
            typeof(IInputChannel),
            typeof(SignalInputListing),
            new PropertyMetadata(
            null,
            SelectedSensorChainChangedCallback));

        public IInputChannel SelectedInputChannel
        {
            get => (IInputChannel)GetValue(SelectedInputChannelProperty);
            set => SetValue(SelectedInputChannelProperty, value);
        }

        private static void SelectedSensorChainChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SignalInputListingViewModel)((SignalInputListing)d).RootContainer.DataContext).SelectedInputChannel = (IInputChannel)e.NewValue;
        }

        #endregion Dependency Properties

        #region Constructor

        public SignalInputListing()
        {            
            InitializeComponent();
            // With WeakEventManager, the handler gives the view model no strong reference to this
            // control, so the control can be collected while the view model lives on. The cast
            // relies on the DataContext that InitializeComponent has set.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((SignalInputListingViewModel)(RootContainer.DataContext), nameof(INotifyPropertyChanged.PropertyChanged), OnViewModelPropertyChanged);
            WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(SignalInputGrid, nameof(SignalInputGrid.Loaded), OnSignalInputGridLoaded);
        }

        /// <summary>
        /// Only SelectedInputChannel is mirrored back; changes to any other view-model property are
        /// ignored here.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is SignalInputListingViewModel viewModel && e.PropertyName == nameof(SignalInputListingViewModel.SelectedInputChannel))
            {
                SelectedInputChannel = viewModel.SelectedInputChannel;
            }
        }

        /// <summary>
        /// Sizes the columns to the rows present when the grid loads; rows added later do not
        /// trigger another fit from this code.
        /// </summary>
        private void OnSignalInputGridLoaded(object sender, RoutedEventArgs e)
        {
            SignalInputGrid.View.BestFitColumns();
        }

        #endregion Constructor
    }
}
