/*
 * Code-behind for the XML view that exposes a bindable DeviceConfiguration string. It forwards
 * each new value to the view model held in the RootContainer DataContext, which parses the value
 * for display.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard
{
    public partial class ConfigurationXmlView
    {
        /// <summary>
        /// The change callback is the only path by which a bound value reaches the view model.
        /// </summary>
        public static readonly DependencyProperty DeviceConfigurationProperty = DependencyProperty.Register(
            nameof(DeviceConfiguration), typeof(string), typeof(ConfigurationXmlView),
            new PropertyMetadata(OnDeviceConfigurationChanged));

        public ConfigurationXmlView()
        {
            InitializeComponent();
        }

        public string DeviceConfiguration
        {
            get => (string)GetValue(DeviceConfigurationProperty);
            set => SetValue(DeviceConfigurationProperty, value);
        }


        private static void OnDeviceConfigurationChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var view = (ConfigurationXmlView)dependencyObject;
            // The code expects RootContainer's DataContext to be a ConfigurationXmlViewModel; the
            // cast throws otherwise.
            var viewModel = (ConfigurationXmlViewModel)view.RootContainer.DataContext;

            viewModel.DeviceConfiguration = (string)dependencyPropertyChangedEventArgs.NewValue;
        }
    }
}
