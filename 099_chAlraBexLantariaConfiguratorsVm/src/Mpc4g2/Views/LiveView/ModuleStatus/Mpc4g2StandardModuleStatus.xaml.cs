/*
 * A WPF user control that takes a data interface, a standard device and live-view states through
 * three dependency properties. Each property's change callback passes the new value on to the
 * Mpc4g2StandardModuleStatusViewModel held in the DataContext of the RootContainer element, so the
 * view model, not the control, holds the working state. RootContainer must already carry that view
 * model before any of the properties change.
 */
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using System.Windows;
using System.Windows.Controls;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.ModuleStatus
{
    public partial class Mpc4g2StandardModuleStatus : UserControl
    {
        /// <summary>
        /// WPF calls each change callback only when the stored value actually changes, so assigning
        /// null while the default is still null never reaches the view model.
        /// </summary>
        public static readonly DependencyProperty DevicesDataInterfaceProperty = DependencyProperty.Register(nameof(DevicesDataInterface), typeof(DevicesDataInterface), typeof(Mpc4g2StandardModuleStatus), new PropertyMetadata(default(DevicesDataInterface), OnDataInterfaceChanged));
        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(nameof(Device), typeof(Mpc4g2StandardDevice), typeof(Mpc4g2StandardModuleStatus), new PropertyMetadata(default(Mpc4g2StandardDevice), OnDeviceChanged));
        public static readonly DependencyProperty StatesProperty = DependencyProperty.Register(nameof(States), typeof(Mpc4g2LiveViewStates), typeof(Mpc4g2StandardModuleStatus), new PropertyMetadata(null, OnStatesChanged));
        /// <summary>
        /// Gets or sets the DevicesDataInterface
        /// </summary>
        public DevicesDataInterface DevicesDataInterface
        {
            get => (DevicesDataInterface)GetValue(DevicesDataInterfaceProperty);
            set => SetValue(DevicesDataInterfaceProperty, value);
        }
        /// <summary>
        /// The hard cast throws InvalidCastException if RootContainer's DataContext is some other
        /// type, and a null DataContext makes the property assignment throw NullReferenceException.
        /// </summary>
        private static void OnDataInterfaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Mpc4g2StandardModuleStatusViewModel)((Mpc4g2StandardModuleStatus)d).RootContainer.DataContext).DevicesDataInterface = (DevicesDataInterface)e.NewValue;
        /// <summary>
        /// Gets or sets the Device
        /// </summary>
        public Mpc4g2StandardDevice Device
        {
            get => (Mpc4g2StandardDevice)GetValue(DeviceProperty);
            set => SetValue(DeviceProperty, value);
        }
        private static void OnDeviceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Mpc4g2StandardModuleStatusViewModel)((Mpc4g2StandardModuleStatus)d).RootContainer.DataContext).StandardDevice = (Mpc4g2StandardDevice)e.NewValue;
        /// <summary>
        /// Gets or sets the States
        /// </summary>
        public Mpc4g2LiveViewStates States
        {
            get => (Mpc4g2LiveViewStates)GetValue(StatesProperty);
            set => SetValue(StatesProperty, value);
        }
        private static void OnStatesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Mpc4g2StandardModuleStatusViewModel)((Mpc4g2StandardModuleStatus)d).RootContainer.DataContext).States = (Mpc4g2LiveViewStates)e.NewValue;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Mpc4g2StandardModuleStatus()
        {
            // InitializeComponent creates RootContainer. Property values given in XAML or bindings
            // apply only after construction, so the callbacks find the element ready.
            this.InitializeComponent();
        }
    }
}
