/*
 * A WPF user control that passes two dependency property values to the view model held in
 * RootContainer.DataContext. It does not bind them. When either property changes, a static
 * callback casts that DataContext to DemodulationProviderControlViewModel and copies the new value
 * across, setting Model or LowPassCutoffFrequencyUpperLimit. RootContainer must already carry that
 * view model when a value arrives, or the callback fails on the cast or the member access.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation.Controls;

/// <summary>
/// Interaction logic for DemodulationProviderControl.xaml
/// </summary>
public partial class DemodulationProviderControl
{
    public DemodulationProviderControl()
    {
        // InitializeComponent builds RootContainer and its DataContext, and both change callbacks
        // read them.
        InitializeComponent();
    }

    /// <summary>
    /// The DemodulationProvider property
    /// </summary>
    public static readonly DependencyProperty DemodulationProviderProperty = DependencyProperty.Register(
        "DemodulationProvider", typeof(IDataEntityDomainOwnerDemodulationProvider), typeof(DemodulationProviderControl), new PropertyMetadata(default(IDataEntityDomainOwnerDemodulationProvider), OnDemodulationProviderChanged));

    /// <summary>
    /// Runs for every change of DemodulationProvider, including changes to null. The view model's
    /// Model setter then moves its event subscriptions from the old provider to the new one.
    /// </summary>
    private static void OnDemodulationProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((DemodulationProviderControlViewModel)((DemodulationProviderControl) d).RootContainer.DataContext).Model = (IDataEntityDomainOwnerDemodulationProvider) e.NewValue;
    }

    /// <summary>
    /// WPF bindings set the dependency property directly and skip this wrapper, so any change logic
    /// belongs in the callback and not in this setter.
    /// </summary>
    public IDataEntityDomainOwnerDemodulationProvider DemodulationProvider
    {
        get => (IDataEntityDomainOwnerDemodulationProvider)GetValue(DemodulationProviderProperty);
        set => SetValue(DemodulationProviderProperty, value);
    }

    /// <summary>
    /// The LowPassCutoffFrequencyUpperLimit property
    /// </summary>
    public static readonly DependencyProperty LowPassCutoffFrequencyUpperLimitProperty = DependencyProperty.Register(
        "LowPassCutoffFrequencyUpperLimit", typeof(PhysicalValue), typeof(DemodulationProviderControl), new PropertyMetadata(default(PhysicalValue), OnLowPassCutoffFrequencyUpperLimitChanged));

    /// <summary>
    /// Copies the cutoff upper limit into the view model each time it changes, unchanged.
    /// </summary>
    private static void OnLowPassCutoffFrequencyUpperLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((DemodulationProviderControlViewModel)((DemodulationProviderControl)d).RootContainer.DataContext).LowPassCutoffFrequencyUpperLimit = (PhysicalValue) e.NewValue;
    }

    public PhysicalValue LowPassCutoffFrequencyUpperLimit
    {
        get => (PhysicalValue) GetValue(LowPassCutoffFrequencyUpperLimitProperty);
        set => SetValue(LowPassCutoffFrequencyUpperLimitProperty, value);
    }

}
