/*
 * Relays four values bound onto this WPF control into the Mpc4g2SilModuleStatusViewModel held in
 * RootContainer's DataContext. Each dependency property registers its own change callback, which
 * casts the sender to this control, casts the DataContext and copies the new value across. The
 * view model therefore sees a value only after it changes on the control. The four properties are
 * independent, so their values may arrive in any order and the view model gets each one
 * separately.
 */
using System.Windows;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.ModuleStatus;

public partial class Mpc4g2SilModuleStatus
{
    public static readonly DependencyProperty DevicesDataInterfaceProperty =
        DependencyProperty.Register(nameof(DevicesDataInterface), typeof(DevicesDataInterface),
            typeof(Mpc4g2SilModuleStatus), new PropertyMetadata(null, OnDataInterfaceChanged));

    /// <summary>
    /// Forwarded to the view model's SilDevice property, not to a property named Device.
    /// </summary>
    public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(
        nameof(Device), typeof(Mpc4g2SilDevice), typeof(Mpc4g2SilModuleStatus),
        new PropertyMetadata(null, OnDeviceChanged));

    public static readonly DependencyProperty StatesProperty = DependencyProperty.Register(
        nameof(States), typeof(Mpc4g2LiveViewStates), typeof(Mpc4g2SilModuleStatus),
        new PropertyMetadata(null, OnStatesChanged));

    /// <summary>
    /// Like the other three properties, this defaults to null, so its callback first runs when a
    /// non-null value is set, and clearing it later pushes null to the view model.
    /// </summary>
    public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(
        nameof(Status), typeof(Mpc4g2SilLiveViewStatus), typeof(Mpc4g2SilModuleStatus),
        new PropertyMetadata(null, OnStatusChanged));

    public Mpc4g2SilModuleStatus()
    {
        InitializeComponent();
    }

    public DevicesDataInterface DevicesDataInterface
    {
        get => (DevicesDataInterface)GetValue(DevicesDataInterfaceProperty);
        set => SetValue(DevicesDataInterfaceProperty, value);
    }

    /// <summary>
    /// Every callback here assumes RootContainer's DataContext already holds a
    /// Mpc4g2SilModuleStatusViewModel; otherwise the cast throws an InvalidCastException, or the
    /// assignment throws when the DataContext is null.
    /// </summary>
    private static void OnDataInterfaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var analogOutputs = (Mpc4g2SilModuleStatus)d;

        ((Mpc4g2SilModuleStatusViewModel)analogOutputs.RootContainer.DataContext).DevicesDataInterface =
            (DevicesDataInterface)e.NewValue;
    }

    public Mpc4g2SilDevice Device
    {
        get => (Mpc4g2SilDevice)GetValue(DeviceProperty);
        set => SetValue(DeviceProperty, value);
    }

    private static void OnDeviceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var analogOutputs = (Mpc4g2SilModuleStatus)d;

        ((Mpc4g2SilModuleStatusViewModel)analogOutputs.RootContainer.DataContext).SilDevice =
            (Mpc4g2SilDevice)e.NewValue;
    }

    public Mpc4g2LiveViewStates States
    {
        get => (Mpc4g2LiveViewStates)GetValue(StatesProperty);
        set => SetValue(StatesProperty, value);
    }

    private static void OnStatesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var analogOutputs = (Mpc4g2SilModuleStatus)d;

        ((Mpc4g2SilModuleStatusViewModel)analogOutputs.RootContainer.DataContext).States =
            (Mpc4g2LiveViewStates)e.NewValue;
    }

    public Mpc4g2SilLiveViewStatus Status
    {
        get => (Mpc4g2SilLiveViewStatus)GetValue(StatusProperty);
        set => SetValue(StatusProperty, value);
    }

    private static void OnStatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var analogOutputs = (Mpc4g2SilModuleStatus)d;

        ((Mpc4g2SilModuleStatusViewModel)analogOutputs.RootContainer.DataContext).Status =
            (Mpc4g2SilLiveViewStatus)e.NewValue;
    }
}
