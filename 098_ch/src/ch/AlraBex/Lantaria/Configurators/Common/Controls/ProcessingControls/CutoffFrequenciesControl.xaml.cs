/*
 * CutoffFrequenciesControl is a user control that takes a cutoff-frequency parameter set and an
 * upper limit for the low-pass cutoff frequency as dependency properties. Each change callback
 * casts RootContainer's DataContext to CutoffFrequenciesControlViewModel and assigns the new value
 * there, where the edit command works on that same parameter object. The control does no checking
 * between the two values; it only forwards them.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ProcessingControls;

/// <summary>
/// Interaction logic for CutoffFrequenciesControl.xaml
/// </summary>
public partial class CutoffFrequenciesControl : UserControl
{
    #region Properties

    public CutoffFrequenciesParameters CutoffFrequencies
    {
        get => (CutoffFrequenciesParameters)GetValue(CutoffFrequenciesProperty);
        set => SetValue(CutoffFrequenciesProperty, value);
    }

    /// <summary>
    /// Defaults to null; the parameters object is passed on by reference, so when the view model's
    /// dialog is accepted and CopyFrom writes into it, the host's bound object changes in place and
    /// no new value is set on this property.
    /// </summary>
    public static readonly DependencyProperty CutoffFrequenciesProperty = DependencyProperty.Register(nameof(CutoffFrequencies),
                                                                                                       typeof(CutoffFrequenciesParameters),
                                                                                                       typeof(CutoffFrequenciesControl),
                                                                                                       new
                                                                                                           PropertyMetadata(null,
                                                                                                                            OnCutoffFrequenciesChanged));

    private static void OnCutoffFrequenciesChanged(DependencyObject d,
                                                   DependencyPropertyChangedEventArgs e) =>
        ((CutoffFrequenciesControlViewModel)((CutoffFrequenciesControl)d).RootContainer.DataContext).CutoffFrequencies =
            (CutoffFrequenciesParameters)e.NewValue;

    public PhysicalValue LowPassCutoffFrequencyUpperLimit
    {
        get => (PhysicalValue)GetValue(LowPassCutoffFrequencyUpperLimitProperty);
        set => SetValue(LowPassCutoffFrequencyUpperLimitProperty, value);
    }

    /// <summary>
    /// Defaults to null; only assigning a value runs the callback, while changing the contents of
    /// the current PhysicalValue does not.
    /// </summary>
    public static readonly DependencyProperty LowPassCutoffFrequencyUpperLimitProperty =
        DependencyProperty.Register(nameof(LowPassCutoffFrequencyUpperLimit),
                                    typeof(PhysicalValue),
                                    typeof(CutoffFrequenciesControl),
                                    new PropertyMetadata(null,
                                                         OnLowPassCutoffFrequencyUpperLimitChanged));

    private static void OnLowPassCutoffFrequencyUpperLimitChanged(DependencyObject d,
                                                                  DependencyPropertyChangedEventArgs e) =>
        ((CutoffFrequenciesControlViewModel)((CutoffFrequenciesControl)d).RootContainer.DataContext).LowPassCutoffFrequencyUpperLimit =
            (PhysicalValue)e.NewValue;

    #endregion Properties

    #region Constructors

    /// <summary>
    /// InitializeComponent creates RootContainer, which both callbacks reach through.
    /// </summary>
    public CutoffFrequenciesControl()
    {
        InitializeComponent();
    }

    #endregion Constructors
}
