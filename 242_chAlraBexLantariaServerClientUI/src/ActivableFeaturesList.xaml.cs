using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

/// <summary>
/// Interaction logic for ActivableFeaturesList.xaml
/// </summary>
public partial class ActivableFeaturesList : UserControl
{
    /// <summary>
    /// Gets or sets the name of the list.
    /// </summary>
    /// <value>The name of the list.</value>
    public string ListName
    {
        // Defaults to an empty string, so an unset name reads as empty rather than null.
        get { return (string)GetValue(ListNameProperty); }
        set { SetValue(ListNameProperty, value); }
    }

    /// <summary>
    /// Identifies the ListName dependency property.
    /// </summary>
    public static readonly DependencyProperty ListNameProperty =
        DependencyProperty.Register(nameof(ListName), typeof(string), typeof(ActivableFeaturesList),
            new PropertyMetadata(string.Empty));

    /// <summary>
    /// Gets or sets the features.
    /// </summary>
    public ObservableCollection<ActivableFeatureInfo> Features
    {
        // Defaults to null. The control never creates a collection itself, so callers supply one.
        // ObservableCollection lets bindings follow adds and removals.
        get { return (ObservableCollection<ActivableFeatureInfo>)GetValue(FeaturesProperty); }
        set { SetValue(FeaturesProperty, value); }
    }

    /// <summary>
    /// This dependency property contains those underlying features which will be shown in this list.
    /// </summary>
    public static readonly DependencyProperty FeaturesProperty =
        DependencyProperty.Register(nameof(Features), typeof(ObservableCollection<ActivableFeatureInfo>), typeof(ActivableFeaturesList),
            new PropertyMetadata(null));

    /// <summary>
    /// This dependency property describes whether or not the features can be edited. If a feature cannot be
    /// edited, no switch is shown in the corresponding UI element and the default behavior of the switch
    /// (e.g. mouse tap) is disabled.
    /// </summary>
    public static readonly DependencyProperty CanBeEditedProperty =
        DependencyProperty.Register(nameof(CanBeEdited), typeof(bool), typeof(ActivableFeaturesList),
            new PropertyMetadata(true));

    /// <summary>
    /// Gets or sets a value indicating whether this feature can be edited.
    /// </summary>
    /// <value><c>true</c> if this instance can be edited; otherwise, <c>false</c>.</value>
    public bool CanBeEdited
    {
        // Defaults to true, so a list is editable unless a caller turns editing off. This property
        // has no change callback, so a change here reaches no view model through code.
        get { return (bool)GetValue(CanBeEditedProperty); }
        set { SetValue(CanBeEditedProperty, value); }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivableFeaturesList"/> class.
    /// </summary>
    public ActivableFeaturesList()
    {
        // Builds the XAML-declared content.
        InitializeComponent();
    }
}
