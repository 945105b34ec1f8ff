using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.DetailView;

/// <summary>
/// Interaction logic for XmxDevicePropertiesView.xaml
/// </summary>
public partial class XmxDevicePropertiesView : UserControl
{
    /// <summary>
    ///     The dependency property for the <see cref="XmxDevice" /> the view is representing.
    /// </summary>
    public static readonly DependencyProperty XmxDeviceProperty
        = DependencyProperty.Register(nameof(XmxDevice), typeof(XmxDevice), typeof(XmxDevicePropertiesView), new PropertyMetadata(null, OnSelectedDeviceChangedCallbackChanged));

    /// <summary>
    ///     The configuration object to show properties for.
    /// </summary>
    public XmxDevice XmxDevice
    {
        get => (XmxDevice)GetValue(XmxDeviceProperty);
        set => SetValue(XmxDeviceProperty, value);
    }

    /// <summary>
    /// The view model is the tab control's DataContext created in XAML, not this control's, so each
    /// new device is pushed to it here.
    /// </summary>
    private static void OnSelectedDeviceChangedCallbackChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
    {
        var ctrl = (XmxDevicePropertiesView)dependencyObject;
        // Assumes the DataContext is still the XmxDevicePropertiesViewModel from the XAML; any
        // other value throws InvalidCastException.
        var viewModel = (XmxDevicePropertiesViewModel)ctrl.RootContainer.DataContext;
        viewModel.XmxDevice = (XmxDevice)args.NewValue;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="XmxDevicePropertiesView"/> class.
    /// </summary>
    public XmxDevicePropertiesView()
    {
        // Creates the tab control and its view model declared in XAML.
        InitializeComponent();
    }
}
