/*
 * Exposes bindable dependency properties on the nodes view and forwards each one into the
 * ConfigurationNodesViewModel held as the DataContext of RootContainer. A host binds to this
 * control, while the inner elements bind to that view model. Every property follows the same
 * pattern: a static registration with a change callback, a CLR wrapper over GetValue and SetValue,
 * and a callback that casts the new value and assigns it to the matching view model property.
 * Forwarding happens only in these callbacks, so a value reaches the view model only when WPF sees
 * the effective value change. By that time RootContainer's DataContext must already be a
 * ConfigurationNodesViewModel, or the null-forgiving assignment throws a NullReferenceException.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ConfigurationNodesView;

/// <summary>
///     Interaction logic for ConfigurationNodesView.xaml
/// </summary>
public partial class ConfigurationNodesView
{
    #region AddItemCommand
    
    /// <summary>
    /// Copies the new command into the view model, where it also decides DisplayAddFirstButton;
    /// clearing the property passes null through, which hides that button.
    /// </summary>
    private static void OnAddItemCommandChanged(DependencyObject dependencyObject,
                                                DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.AddItemCommand =
            (dependencyPropertyChangedEventArgs.NewValue as AsyncDelegateCommand<IConfigurationNode>)!;
    }

    /// <summary>
    /// Registered without a default value, so the default of this reference type is null and the
    /// callback first fires when a non-null command is assigned.
    /// </summary>
    public static readonly DependencyProperty AddItemCommandProperty =
        DependencyProperty.Register(name: nameof(AddItemCommand),
                                    propertyType: typeof(AsyncDelegateCommand<IConfigurationNode>),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(propertyChangedCallback: OnAddItemCommandChanged));

    /// <summary>
    /// Setting this wrapper in code goes through SetValue, so it triggers the same forwarding
    /// callback as a binding does.
    /// </summary>
    public AsyncDelegateCommand<IConfigurationNode> AddItemCommand
    {
        get => (AsyncDelegateCommand<IConfigurationNode>) GetValue(AddItemCommandProperty);
        set => SetValue(AddItemCommandProperty, value);
    }

    #endregion

    #region OpenItemCommand

    /// <summary>
    /// Same forwarding as for AddItemCommand, here targeting the view model's OpenItemCommand.
    /// </summary>
    private static void OnOpenItemCommandChanged(DependencyObject dependencyObject,
                                                 DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.OpenItemCommand =
            (dependencyPropertyChangedEventArgs.NewValue as AsyncDelegateCommand<IConfigurationNode>)!;
    }

    public static readonly DependencyProperty OpenItemCommandProperty =
        DependencyProperty.Register(name: nameof(OpenItemCommand),
                                    propertyType: typeof(AsyncDelegateCommand<IConfigurationNode>),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(propertyChangedCallback: OnOpenItemCommandChanged));

    public AsyncDelegateCommand<IConfigurationNode> OpenItemCommand
    {
        get => (AsyncDelegateCommand<IConfigurationNode>) GetValue(OpenItemCommandProperty);
        set => SetValue(OpenItemCommandProperty, value);
    }

    #endregion

    #region ConfigurationNodes
    
    /// <summary>
    /// Hands the new collection to the view model, whose setter builds the sorted and filtered
    /// collection view on the dispatcher; assigning the same instance again does not re-run this,
    /// because WPF calls back only on a changed value.
    /// </summary>
    private static void OnConfigurationNodeCollectionChanged(DependencyObject dependencyObject,
                                                             DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.ConfigurationNodeCollection =
            (dependencyPropertyChangedEventArgs.NewValue as ObservableCollection<IConfigurationNode>)!;
    }

    /// <summary>
    /// The explicit null default means the view model receives nothing until a host supplies a
    /// collection, so its collection view stays unset and HasNodes evaluates to false.
    /// </summary>
    public static readonly DependencyProperty ConfigurationNodeCollectionProperty =
        DependencyProperty.Register(name: nameof(ConfigurationNodeCollection),
                                    propertyType: typeof(ObservableCollection<IConfigurationNode>),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(defaultValue: null,
                                                                       propertyChangedCallback: OnConfigurationNodeCollectionChanged));

    public ObservableCollection<IConfigurationNode> ConfigurationNodeCollection
    {
        get => (ObservableCollection<IConfigurationNode>) GetValue(ConfigurationNodeCollectionProperty);
        set => SetValue(ConfigurationNodeCollectionProperty, value);
    }

    #endregion

    #region ConfigurationNodeComparer

    /// <summary>
    /// The property is registered as the generic comparer, but the view model's CustomSort takes
    /// the non-generic IComparer; a comparer passed here must implement both, since the direct cast
    /// throws InvalidCastException otherwise, while null passes through the cast.
    /// </summary>
    private static void OnConfigurationNodeComparerChanged(DependencyObject dependencyObject,
                                                           DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.ConfigurationNodeComparer =
            (IComparer) dependencyPropertyChangedEventArgs.NewValue;
    }

    public static readonly DependencyProperty ConfigurationNodeComparerProperty =
        DependencyProperty.Register(name: nameof(ConfigurationNodeComparer),
                                    propertyType: typeof(IComparer<IConfigurationNode>),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(propertyChangedCallback: OnConfigurationNodeComparerChanged));

    public IComparer<IConfigurationNode> ConfigurationNodeComparer
    {
        get => (IComparer<IConfigurationNode>) GetValue(ConfigurationNodeComparerProperty);
        set => SetValue(ConfigurationNodeComparerProperty, value);
    }

    #endregion

    #region Message

    /// <summary>
    /// Forwards the text unchanged; null passes through as null.
    /// </summary>
    private static void OnMessageChanged(DependencyObject dependencyObject,
                                         DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.Message =
            (dependencyPropertyChangedEventArgs.NewValue as string)!;
    }

    public static readonly DependencyProperty MessageProperty =
        DependencyProperty.Register(name: nameof(Message),
                                    propertyType: typeof(string),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(propertyChangedCallback: OnMessageChanged));

    public string? Message
    {
        get => (string) GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    #endregion

    #region DisplayMessage

    /// <summary>
    /// Visibility is a value type checked by the registration, so the unboxing cast succeeds for
    /// any value WPF accepted for this property.
    /// </summary>
    private static void OnDisplayMessageChanged(DependencyObject dependencyObject,
                                                DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.DisplayMessage =
            (Visibility) dependencyPropertyChangedEventArgs.NewValue;
    }

    public static readonly DependencyProperty DisplayMessageProperty =
        DependencyProperty.Register(name: nameof(DisplayMessage),
                                    propertyType: typeof(Visibility),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(propertyChangedCallback: OnDisplayMessageChanged));

    public Visibility DisplayMessage
    {
        get => (Visibility) GetValue(DisplayMessageProperty);
        set => SetValue(DisplayMessageProperty, value);
    }

    #endregion

    #region DisplayedNodeTypes

    /// <summary>
    /// Forwards the type filter; the view model refreshes its collection view and re-raises
    /// HasNodes on each change, and null there means nodes of every type are shown.
    /// </summary>
    private static void OnDisplayedNodeTypesChanged(DependencyObject dependencyObject,
                                                    DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        (((ConfigurationNodesView) dependencyObject).RootContainer.DataContext as ConfigurationNodesViewModel)!.DisplayedNodeTypes =
            dependencyPropertyChangedEventArgs.NewValue as IEnumerable<ConfigurationNodeType>;
    }

    public static readonly DependencyProperty DisplayedNodeTypesProperty =
        DependencyProperty.Register(name: nameof(DisplayedNodeTypes),
                                    propertyType: typeof(IEnumerable<ConfigurationNodeType>),
                                    ownerType: typeof(ConfigurationNodesView),
                                    typeMetadata: new PropertyMetadata(propertyChangedCallback: OnDisplayedNodeTypesChanged));

    public IEnumerable<ConfigurationNodeType> DisplayedNodeTypes
    {
        get => (IEnumerable<ConfigurationNodeType>) GetValue(DisplayedNodeTypesProperty);
        set => SetValue(DisplayedNodeTypesProperty, value);
    }

    #endregion

    /// <summary>
    /// Builds the XAML-defined elements, including RootContainer, which every property callback
    /// dereferences.
    /// </summary>
    public ConfigurationNodesView()
    {
        InitializeComponent();
    }
}
