/*
 * A WPF user control for a configuration node's name settings. Its ConfigurationNode property is
 * copied into a ConfigurationNodeNamePropertiesViewModel, the DataContext of RootContainer, which
 * handles the auto-naming toggle. IsAutoNamingVisible and NameLabel have no callbacks and stay on
 * the control.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public partial class ConfigurationNodeNameProperties : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Null default, so the callback first fires when a node is assigned.
        /// </summary>
        public static readonly DependencyProperty ConfigurationNodeProperty = DependencyProperty.Register(
        nameof(ConfigurationNode), typeof(IConfigurationNode), typeof(ConfigurationNodeNameProperties), new PropertyMetadata(null, OnConfigurationNodeChanged));

        #endregion

        #region Event handling

        /// <summary>
        /// Throws unless RootContainer's DataContext is a ConfigurationNodeNamePropertiesViewModel.
        /// A null node clears Model, after which IsAutoNaming reads false.
        /// </summary>
        private static void OnConfigurationNodeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConfigurationNodeNamePropertiesViewModel)((ConfigurationNodeNameProperties)dependencyObject).RootContainer.DataContext).Model = (IConfigurationNode)dependencyPropertyChangedEventArgs.NewValue;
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
        public static readonly DependencyProperty IsAutoNamingVisibleProperty = DependencyProperty.Register(
        nameof(IsAutoNamingVisible), typeof(bool), typeof(ConfigurationNodeNameProperties), new PropertyMetadata(true));

        public bool IsAutoNamingVisible
        {
            get => (bool)GetValue(IsAutoNamingVisibleProperty);
            set => SetValue(IsAutoNamingVisibleProperty, value);
        }

        /// <summary>
        /// No default, so the label is null until set.
        /// </summary>
        public static readonly DependencyProperty NameLabelProperty = DependencyProperty.Register(
        nameof(NameLabel), typeof(string), typeof(ConfigurationNodeNameProperties), new PropertyMetadata());

        public string NameLabel
        {
            get => (string)GetValue(NameLabelProperty);
            set => SetValue(NameLabelProperty, value);
        }

        #endregion

        /// <summary>Initializes a new instance of the <see cref="ConfigurationNodeNameProperties" /> class.</summary>
        public ConfigurationNodeNameProperties()
        {
            InitializeComponent();
        }
    }
}
