/*
 * A single-column WPF user control that hands its ConfigurationNode property to a
 * ConfigurationNodeMainPropertiesOneColumnViewModel, the DataContext of RootContainer. Only
 * ConfigurationNode reaches the view model; IsEnabledVisible stays on the control.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public partial class ConfigurationNodeMainPropertiesOneColumn : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Default null, for which WPF raises no change callback.
        /// </summary>
        public static readonly DependencyProperty ConfigurationNodeProperty = DependencyProperty.Register(
        nameof(ConfigurationNode), typeof(IConfigurationNode), typeof(ConfigurationNodeMainPropertiesOneColumn), new PropertyMetadata(null, OnConfigurationNodeChanged));

        #endregion

        #region Event handling

        /// <summary>
        /// The direct cast requires RootContainer's DataContext to be a
        /// ConfigurationNodeMainPropertiesOneColumnViewModel, or it throws. A null node passes
        /// through and clears Model.
        /// </summary>
        private static void OnConfigurationNodeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConfigurationNodeMainPropertiesOneColumnViewModel)((ConfigurationNodeMainPropertiesOneColumn)dependencyObject).RootContainer.DataContext).Model = (IConfigurationNode)dependencyPropertyChangedEventArgs.NewValue;
        }

        #endregion
        
        #region Public properties

        public IConfigurationNode ConfigurationNode
        {
            get => (IConfigurationNode)GetValue(ConfigurationNodeProperty);
            set => SetValue(ConfigurationNodeProperty, value);
        }

        /// <summary>
        /// Defaults to true and has no callback, so the view model never sees it.
        /// </summary>
        public static readonly DependencyProperty IsEnabledVisibleProperty = DependencyProperty.Register(
        nameof(IsEnabledVisible), typeof(bool), typeof(ConfigurationNodeMainPropertiesOneColumn), new PropertyMetadata(true));

        public bool IsEnabledVisible
        {
            get => (bool)GetValue(IsEnabledVisibleProperty);
            set => SetValue(IsEnabledVisibleProperty, value);
        }

        #endregion

        /// <summary>Initializes a new instance of the <see cref="ConfigurationNodeMainPropertiesOneColumn" /> class.</summary>
        public ConfigurationNodeMainPropertiesOneColumn()
        {
            InitializeComponent();
        }
    }
}
