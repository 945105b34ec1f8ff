using System.Windows;
using System.Windows.Controls;
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DeviceView
{
    /// <summary>
    /// Interaction logic for Mpc4g2SilDeviceView.xaml
    /// </summary>
    public partial class Mpc4g2SilDeviceView : UserControl
    {
        public Mpc4g2SilDeviceView()
        {
            InitializeComponent();
        }

        private Mpc4g2SilDeviceViewModel _viewModel = null;

        /// <summary>
        /// Nothing is disposed here, as the view can be loaded again; the system layout that made
        /// the view model disposes it.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The control can be unloaded and loaded again, so this recaptures the DataContext.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel = (Mpc4g2SilDeviceViewModel) DataContext;
        }
    }
}
