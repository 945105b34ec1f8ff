/*
 * Probe is a user control whose Color and IsSpeedReference dependency properties are its public
 * inputs. Each registration carries a static change callback that casts RootContainer's
 * DataContext to ProbeViewModel and copies the new value into the view-model property of the same
 * name, so the view model mirrors what the host sets. The callbacks need that DataContext to
 * already be a ProbeViewModel when a value changes; otherwise the cast throws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.Probe;

/// <summary>
/// Interaction logic for Probe.xaml
/// </summary>
public partial class Probe : UserControl
{
    #region Properties

    public Brush Color
    {
        get => (Brush)GetValue(ColorProperty);
        set => SetValue(ColorProperty, value);
    }

    /// <summary>
    /// Defaults to null; WPF calls OnColorChanged only when the effective value changes, so a host
    /// that never sets Color leaves the view model's Color untouched.
    /// </summary>
    public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(nameof(Color), 
                                                                                          typeof(Brush), 
                                                                                          typeof(Probe),
                                                                                          new PropertyMetadata(null, OnColorChanged));
    
    private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => 
        ((ProbeViewModel)((Probe)d).RootContainer.DataContext).Color = (Brush)e.NewValue;
    
    public bool IsSpeedReference
    {
        get => (bool)GetValue(IsSpeedReferenceProperty);
        set => SetValue(IsSpeedReferenceProperty, value);
    }
    
    /// <summary>
    /// Defaults to false, so only a change away from false, or back to it, reaches the view model.
    /// </summary>
    public static readonly DependencyProperty IsSpeedReferenceProperty = DependencyProperty.Register(nameof(IsSpeedReference), 
                                                                                                     typeof(bool), 
                                                                                                     typeof(Probe),
                                                                                                     new PropertyMetadata(false, OnIsSpeedReferenceChanged));
    
    private static void OnIsSpeedReferenceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => 
        ((ProbeViewModel)((Probe)d).RootContainer.DataContext).IsSpeedReference = (bool)e.NewValue;

    #endregion Properties

    #region Constructors

    /// <summary>
    /// InitializeComponent loads the XAML that creates RootContainer, which both callbacks
    /// dereference.
    /// </summary>
    public Probe()
    {
        InitializeComponent();
    }

    #endregion Constructors
}
