/*
 * A WPF user control that edits the main properties of a configuration node through a
 * ConfigurationNodeMainPropertiesViewModel, which is the DataContext of its RootContainer element.
 * Two dependency properties, ConfigurationNode and IsNonEditable, have change callbacks that copy
 * each new value into that view model, so binding a node to the control sets the view model's
 * Model. The visibility flags and NameLabel have no callback and are stored only on the control.
 * Both callbacks reach RootContainer, so they rely on InitializeComponent having built it and set
 * its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public partial class ConfigurationNodeMainProperties : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Default null. WPF does not call OnConfigurationNodeChanged for the default value, so the
        /// view model's Model keeps its own initial value until a node is first assigned.
        /// </summary>
        public static readonly DependencyProperty ConfigurationNodeProperty = DependencyProperty.Register(
        nameof(ConfigurationNode), typeof(IConfigurationNode), typeof(ConfigurationNodeMainProperties), new PropertyMetadata(null, OnConfigurationNodeChanged));

        #endregion

        #region Event handling

        /// <summary>
        /// Casts RootContainer's DataContext straight to the view model type, so the XAML must set
        /// that DataContext to a ConfigurationNodeMainPropertiesViewModel; any other type, or a
        /// null DataContext, makes this throw. Assigning a null node clears the view model's Model.
        /// </summary>
        private static void OnConfigurationNodeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConfigurationNodeMainPropertiesViewModel)((ConfigurationNodeMainProperties)dependencyObject).RootContainer.DataContext).Model = (IConfigurationNode)dependencyPropertyChangedEventArgs.NewValue;
        }

        #endregion
        
        #region Public properties

        public IConfigurationNode ConfigurationNode
        {
            get => (IConfigurationNode)GetValue(ConfigurationNodeProperty);
            set => SetValue(ConfigurationNodeProperty, value);
        }

        /// <summary>
        /// Defaults to true. Like IsDescriptionVisible and IsAutoNamingVisible, it has no change
        /// callback, so its value never reaches the view model.
        /// </summary>
        public static readonly DependencyProperty IsEnabledVisibleProperty = DependencyProperty.Register(
        nameof(IsEnabledVisible), typeof(bool), typeof(ConfigurationNodeMainProperties), new PropertyMetadata(true));

        public bool IsEnabledVisible
        {
            get => (bool)GetValue(IsEnabledVisibleProperty);
            set => SetValue(IsEnabledVisibleProperty, value);
        }

        public static readonly DependencyProperty IsDescriptionVisibleProperty = DependencyProperty.Register(
        nameof(IsDescriptionVisible), typeof(bool), typeof(ConfigurationNodeMainProperties), new PropertyMetadata(true));

        public bool IsDescriptionVisible
        {
            get => (bool)GetValue(IsDescriptionVisibleProperty);
            set => SetValue(IsDescriptionVisibleProperty, value);
        }

        public static readonly DependencyProperty IsAutoNamingVisibleProperty = DependencyProperty.Register(
        nameof(IsAutoNamingVisible), typeof(bool), typeof(ConfigurationNodeMainProperties), new PropertyMetadata(true));

        public bool IsAutoNamingVisible
        {
            get => (bool)GetValue(IsAutoNamingVisibleProperty);
            set => SetValue(IsAutoNamingVisibleProperty, value);
        }

        /// <summary>
        /// The empty metadata gives no default, so the label stays null until it is set.
        /// </summary>
        public static readonly DependencyProperty NameLabelProperty = DependencyProperty.Register(
        nameof(NameLabel), typeof(string), typeof(ConfigurationNodeMainProperties), new PropertyMetadata());

        public string NameLabel
        {
            get => (string)GetValue(NameLabelProperty);
            set => SetValue(NameLabelProperty, value);
        }

        /// <summary>
        /// Defaults to false. The view model's IsNonEditable is a plain stored value, so this
        /// property's callback is what keeps it in step with the control.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty = DependencyProperty.Register(
            nameof(IsNonEditable), typeof(bool), typeof(ConfigurationNodeMainProperties), new PropertyMetadata(false, OnIsNonEditableChanged));

        public bool IsNonEditable
        {
            get => (bool)GetValue(IsNonEditableProperty);
            set => SetValue(IsNonEditableProperty, value);
        }

        /// <summary>
        /// Has the same DataContext requirement as OnConfigurationNodeChanged; the unboxed new
        /// value replaces the view model's flag.
        /// </summary>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((ConfigurationNodeMainPropertiesViewModel)((ConfigurationNodeMainProperties)dependencyObject).RootContainer.DataContext).IsNonEditable = (bool)args.NewValue;
        }

        #endregion

        /// <summary>Initializes a new instance of the <see cref="ConfigurationNodeMainProperties" /> class.</summary>
        public ConfigurationNodeMainProperties()
        {
            InitializeComponent();
        }
    }
}
