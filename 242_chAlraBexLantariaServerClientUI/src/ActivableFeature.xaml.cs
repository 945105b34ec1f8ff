using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

/// <summary>
/// Interaction logic for ActivableFeature.xaml
/// </summary>
public partial class ActivableFeature : UserControl
{
    /// <summary>
    /// The callback runs only when the effective value changes, and forwards the new info to the
    /// view model.
    /// </summary>
    public static readonly DependencyProperty ActivableFeatureInfoProperty =
        DependencyProperty.Register(nameof(ActivableFeatureInfo), typeof(ActivableFeatureInfo), typeof(ActivableFeature),
            new PropertyMetadata(null, OnActivableFeatureInfoSet));

    /// <summary>
    /// Gets or sets the activable feature info.
    /// </summary>
    /// <value>The activable feature info.</value>
    public ActivableFeatureInfo ActivableFeatureInfo
    {
        get { return (ActivableFeatureInfo)GetValue(ActivableFeatureInfoProperty); }
        set { SetValue(ActivableFeatureInfoProperty, value); }
    }

    /// <summary>
    /// This dependency property describes whether or not a feature can be edited. If a feature cannot be
    /// edited, no switch is shown in the corresponding UI element and the default behavior of the switch
    /// (e.g. mouse tap) is disabled.
    /// </summary>
    public static readonly DependencyProperty CanBeEditedProperty =
        DependencyProperty.Register(nameof(CanBeEdited), typeof(bool), typeof(ActivableFeature),
            new PropertyMetadata(true, OnCanBeEditedChanged));

    /// <summary>
    /// Gets or sets a value indicating whether this instance can be edited.
    /// </summary>
    /// <value><c>true</c> if this instance can be edited; otherwise, <c>false</c>.</value>
    public bool CanBeEdited
    {
        get { return (bool)GetValue(CanBeEditedProperty); }
        set { SetValue(CanBeEditedProperty, value); }
    }

    /// <summary>
    /// Kept because the property-changed callbacks are static and need this instance's view model.
    /// </summary>
    private readonly ActivableFeatureViewModel m_viewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivableFeature"/> class.
    /// </summary>
    public ActivableFeature()
    {
        InitializeComponent();
        // The view model is declared in XAML on RootGrid, so it only exists after
        // InitializeComponent. Placing it on RootGrid leaves the control's own DataContext to its
        // parent.
        m_viewModel = (ActivableFeatureViewModel)RootGrid.DataContext;
    }

    /// <summary>
    /// Raises the <see cref="E:ActivableFeatureInfoSet"/> event.
    /// </summary>
    /// <param name="dependencyObject">The dependency object.</param>
    /// <param name="dependencyPropertyChangedEventArgs">
    /// The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing
    /// the event data.
    /// </param>
    private static void OnActivableFeatureInfoSet(
        DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var activableFeature = (ActivableFeature)dependencyObject;
        // A cleared value arrives as null. The view model's command skips a null info.
        activableFeature.m_viewModel.ActivableFeatureInfo = dependencyPropertyChangedEventArgs.NewValue as ActivableFeatureInfo;
    }
    
    /// <summary>
    /// Called when <see cref="CanBeEditedProperty"/> has changed.
    /// </summary>
    /// <param name="dependencyObject"></param>
    /// <param name="dependencyPropertyChangedEventArgs"></param>
    private static void OnCanBeEditedChanged(
        DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var feature = (ActivableFeature)dependencyObject;
        // The view model's command reads its own CanBeEdited, so every change here is copied
        // across.
        feature.m_viewModel.CanBeEdited = (bool)dependencyPropertyChangedEventArgs.NewValue;
    }
}
