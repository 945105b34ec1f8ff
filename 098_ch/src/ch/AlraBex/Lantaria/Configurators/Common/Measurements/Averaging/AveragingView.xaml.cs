/*
 * Code-behind of a WPF user control that exposes the averaging domain parameters and the
 * monitoring update rate as dependency properties, so that hosts can bind them. Each
 * property-changed callback writes the new value into the AveragingViewModel that serves as
 * RootContainer's DataContext. Values flow one way only: nothing here copies changes from the view
 * model back to the properties. The view model is expected to be in place before any change
 * arrives.
 */
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements.Averaging;

public partial class AveragingView : UserControl
{
    public AveragingView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The default is null, and WPF raises the callback only when the value actually changes, so
    /// binding null at start never reaches the view model.
    /// </summary>
    public static readonly DependencyProperty AveragingDomainParametersProperty = DependencyProperty.Register(
        name: nameof(AveragingDomainParameters),
        propertyType: typeof(IAveragingDomainParameters),
        ownerType: typeof(AveragingView),
        typeMetadata: new PropertyMetadata(defaultValue: null, propertyChangedCallback: OnAveragingDomainParametersChanged));

    public IAveragingDomainParameters? AveragingDomainParameters
    {
        get => (IAveragingDomainParameters?)GetValue(dp: AveragingDomainParametersProperty);
        set => SetValue(dp: AveragingDomainParametersProperty, value: value);
    }

    /// <summary>
    /// The cast will throw unless RootContainer's DataContext is an AveragingViewModel when the
    /// value changes.
    /// </summary>
    private static void OnAveragingDomainParametersChanged(DependencyObject dependencyObject,
                                                           DependencyPropertyChangedEventArgs args)
    {
        ((AveragingViewModel)((AveragingView)dependencyObject).RootContainer.DataContext).AveragingDomainParameters =
            (IAveragingDomainParameters?)args.NewValue;
    }



    /// <summary>
    /// The default is TimeSpan.Zero. Setting zero first causes no change event, so the view model
    /// keeps its own value until a non-zero rate arrives.
    /// </summary>
    public static readonly DependencyProperty MonitoringUpdateRateProperty = DependencyProperty.Register(
        name: nameof(MonitoringUpdateRate),
        propertyType: typeof(TimeSpan),
        ownerType: typeof(AveragingView),
        typeMetadata: new PropertyMetadata(defaultValue: default(TimeSpan), propertyChangedCallback: OnMonitoringUpdateRateChanged));

    public TimeSpan MonitoringUpdateRate
    {
        get => (TimeSpan)GetValue(dp: MonitoringUpdateRateProperty);
        set => SetValue(dp: MonitoringUpdateRateProperty, value: value);
    }

    /// <summary>
    /// The property's registered type means NewValue is always a boxed TimeSpan here.
    /// </summary>
    private static void OnMonitoringUpdateRateChanged(DependencyObject dependencyObject,
                                                      DependencyPropertyChangedEventArgs args)
    {
        ((AveragingViewModel)((AveragingView)dependencyObject).RootContainer.DataContext).MonitoringUpdateRate =
            (TimeSpan)args.NewValue;
    }
}
