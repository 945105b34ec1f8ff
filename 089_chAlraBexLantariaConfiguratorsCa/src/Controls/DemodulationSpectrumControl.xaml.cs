/*
 * A WPF user control that hands its DemodulationProvider dependency property to
 * DemodulationSpectrumControlViewModel, found in RootContainer.DataContext, each time the value
 * changes. The view model then works out the spectrum texts and subscribes to the provider's
 * change events.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Helper;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Localization.Packages.Demodulation;
using ch.AlraBex.Lantaria.Rectifiers;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation.Controls;

/// <summary>
/// Interaction logic for DemodulationSpectrumControl.xaml
/// </summary>
public partial class DemodulationSpectrumControl
{
    public DemodulationSpectrumControl()
    {
        // Creates RootContainer, whose DataContext the change callback casts and writes to.
        InitializeComponent();
    }

    /// <summary>
    /// The DemodulationProvider property
    /// </summary>
    public static readonly DependencyProperty DemodulationProviderProperty = DependencyProperty.Register(
    "DemodulationProvider", typeof(IDataEntityDomainOwnerDemodulationProvider), typeof(DemodulationSpectrumControl), new PropertyMetadata(default(IDataEntityDomainOwnerDemodulationProvider), OnDemodulationProviderChanged));

    /// <summary>
    /// Also runs when the value changes to null. The view model then only detaches from the
    /// previous provider and keeps its texts.
    /// </summary>
    private static void OnDemodulationProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((DemodulationSpectrumControlViewModel)((DemodulationSpectrumControl) d).RootContainer.DataContext).DemodulationProvider = (IDataEntityDomainOwnerDemodulationProvider) e.NewValue;
    }

    /// <summary>
    /// Gets/sets the DemodulationProvider
    /// </summary>
    public IDataEntityDomainOwnerDemodulationProvider DemodulationProvider
    {
        get => (IDataEntityDomainOwnerDemodulationProvider) GetValue(DemodulationProviderProperty);
        set => SetValue(DemodulationProviderProperty, value);
    }
}
