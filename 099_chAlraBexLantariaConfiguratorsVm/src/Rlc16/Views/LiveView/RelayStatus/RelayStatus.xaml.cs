/*
 * A WPF user control that exposes Relay and DevicesDataInterface as dependency properties and
 * forwards each new value into the RelayStatusViewModel held as the DataContext of RootContainer.
 * The control keeps no state of its own: binding or setting either property writes the value
 * straight through to the view model. Both callbacks cast that DataContext directly, so it must
 * already be a RelayStatusViewModel before either property changes, or the cast or the property
 * set throws.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.LiveView.RelayStatus;

/// <summary>
///     Interaction logic for RelayStatus.xaml
/// </summary>
public partial class RelayStatus : UserControl
{
    #region Constructors and Destructors

    public RelayStatus()
    {
        InitializeComponent();
    }

    #endregion
    /// <summary>
    /// The default is null, so the change callback runs only once a non-null value or a later
    /// change arrives.
    /// </summary>
    public static readonly DependencyProperty RelayProperty = DependencyProperty.Register(
        nameof(Relay), typeof(Rlc16Relay), typeof(RelayStatus), new PropertyMetadata(null, OnRelayPropertyChanged));

    public Rlc16Relay Relay
    {
        get => (Rlc16Relay)GetValue(RelayProperty);
        set => SetValue(RelayProperty, value);
    }

    /// <summary>
    /// Also runs when the value goes back to null, which then sets the view model's Model to null.
    /// </summary>
    private static void OnRelayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((RelayStatusViewModel)((RelayStatus)d).RootContainer.DataContext).Model = (Rlc16Relay)e.NewValue;
    }

    public static readonly DependencyProperty DevicesDataInterfaceProperty = DependencyProperty.Register(
        nameof(DevicesDataInterface), typeof(DevicesDataInterface), typeof(RelayStatus), new PropertyMetadata(null, OnDataInterfaceChanged));

    public DevicesDataInterface DevicesDataInterface
    {
        get => (DevicesDataInterface)GetValue(DevicesDataInterfaceProperty);
        set => SetValue(DevicesDataInterfaceProperty, value);
    }

    /// <summary>
    /// Mirrors OnRelayPropertyChanged and feeds the view model's data interface instead of its
    /// relay.
    /// </summary>
    private static void OnDataInterfaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((RelayStatusViewModel)((RelayStatus)d).RootContainer.DataContext).DevicesDataInterface = (DevicesDataInterface)e.NewValue;
    }
}
