/*
 * Passes the two values bound onto this WPF control to the view model held in RootContainer's
 * DataContext. Each dependency property has a change callback that casts that DataContext to
 * AnalogOutputsViewModel and assigns the new value to the matching view-model property. The view
 * model therefore receives a value only when it changes on the control.
 */
using System.Windows;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.AnalogOutputs;

/// <summary>
///     Interaction logic for AnalogOutputs.xaml
/// </summary>
public partial class AnalogOutputs
{
    /// <summary>
    /// The default is null, and WPF runs the callback only when the effective value changes, so
    /// clearing the value later also reaches the view model as null.
    /// </summary>
    public static readonly DependencyProperty AnalogOutputProperty = DependencyProperty.Register(
        nameof(AnalogOutput),
        typeof(Mpc4g2AnalogOutput),
        typeof(AnalogOutputs),
        new PropertyMetadata(null, OnAnalogOutputPropertyChanged));

    public static readonly DependencyProperty DevicesDataInterfaceProperty =
        DependencyProperty.Register(
            nameof(DevicesDataInterface),
            typeof(DevicesDataInterface),
            typeof(AnalogOutputs),
            new PropertyMetadata(null, OnDataInterfaceChanged));

    public AnalogOutputs()
    {
        InitializeComponent();
    }

    public Mpc4g2AnalogOutput AnalogOutput
    {
        get => (Mpc4g2AnalogOutput)GetValue(AnalogOutputProperty);
        set => SetValue(AnalogOutputProperty, value);
    }

    /// <summary>
    /// Requires RootContainer's DataContext to be an AnalogOutputsViewModel when the value changes;
    /// any other object there throws an InvalidCastException, and a null one throws on the
    /// assignment.
    /// </summary>
    private static void OnAnalogOutputPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var analogOutputs = (AnalogOutputs)d;

        ((AnalogOutputsViewModel)analogOutputs.RootContainer.DataContext).Model = (Mpc4g2AnalogOutput)e.NewValue;
    }

    public DevicesDataInterface DevicesDataInterface
    {
        get => (DevicesDataInterface)GetValue(DevicesDataInterfaceProperty);
        set => SetValue(DevicesDataInterfaceProperty, value);
    }

    private static void OnDataInterfaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var analogOutputs = (AnalogOutputs)d;

        ((AnalogOutputsViewModel)analogOutputs.RootContainer.DataContext).DevicesDataInterface =
            (DevicesDataInterface)e.NewValue;
    }
}
