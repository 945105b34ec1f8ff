/*
 * A compact WPF user control that passes its ConfigurationNode property to a
 * ConfigurationNodeMainPropertiesCompactViewModel, the DataContext of RootContainer. Only that
 * property has a change callback; IsEnabledVisible and NameLabel are stored on the control alone.
 * Unlike the full control, it has no IsNonEditable, description or auto-naming settings.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public partial class ConfigurationNodeMainPropertiesCompact : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// With the null default, the callback runs only once a node is actually assigned.
        /// </summary>
        public static readonly DependencyProperty ConfigurationNodeProperty = DependencyProperty.Register(
        nameof(ConfigurationNode), typeof(IConfigurationNode), typeof(ConfigurationNodeMainPropertiesCompact), new PropertyMetadata(null, OnConfigurationNodeChanged));

        #endregion

        #region Event handling

        /// <summary>
        /// Requires RootContainer's DataContext to be a
        /// ConfigurationNodeMainPropertiesCompactViewModel, or the cast throws. A null new value
        /// clears the view model's Model, which makes its IsActive read false.
        /// </summary>
        private static void OnConfigurationNodeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConfigurationNodeMainPropertiesCompactViewModel)((ConfigurationNodeMainPropertiesCompact)dependencyObject).RootContainer.DataContext).Model = (IConfigurationNode)dependencyPropertyChangedEventArgs.NewValue;
        }

        #endregion
        
        #region Public properties

        public IConfigurationNode ConfigurationNode
        {
            get => (IConfigurationNode)GetValue(ConfigurationNodeProperty);
            set => SetValue(ConfigurationNodeProperty, value);
        }

        /// <summary>
        /// Defaults to true and is not forwarded to the view model.
        /// </summary>
        public static readonly DependencyProperty IsEnabledVisibleProperty = DependencyProperty.Register(
        nameof(IsEnabledVisible), typeof(bool), typeof(ConfigurationNodeMainPropertiesCompact), new PropertyMetadata(true));

        public bool IsEnabledVisible
        {
            get => (bool)GetValue(IsEnabledVisibleProperty);
            set => SetValue(IsEnabledVisibleProperty, value);
        }

        /// <summary>
        /// Null until set, because the metadata gives no default.
        /// </summary>
        public static readonly DependencyProperty NameLabelProperty = DependencyProperty.Register(
        nameof(NameLabel), typeof(string), typeof(ConfigurationNodeMainPropertiesCompact), new PropertyMetadata());

        public string NameLabel
        {
            get => (string)GetValue(NameLabelProperty);
            set => SetValue(NameLabelProperty, value);
        }

        #endregion

        /// <summary>Initializes a new instance of the <see cref="ConfigurationNodeMainPropertiesCompact" /> class.</summary>
        public ConfigurationNodeMainPropertiesCompact()
        {
            InitializeComponent();
        }
    }
}
