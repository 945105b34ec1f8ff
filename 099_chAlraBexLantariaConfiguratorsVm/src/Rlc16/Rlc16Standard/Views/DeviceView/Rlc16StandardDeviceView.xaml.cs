using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.DeviceView;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.Views.DeviceView
{
    /// <summary>
    /// Interaction logic for Rlc16StandardDeviceView.xaml
    /// </summary>
    public partial class Rlc16StandardDeviceView : UserControl
    {
        /// <summary>
        /// Set on Loaded; the system layout that made it disposes it, as the view can be loaded
        /// again.
        /// </summary>
        private Rlc16StandardDeviceViewModel _viewModel;
    
        public Rlc16StandardDeviceView()
        {
            InitializeComponent();
        }
    
        /// <summary>
        /// Called when the view gets destroyed.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }
    
        /// <summary>
        /// Called when the view gets created.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Precondition: DataContext is already a Rlc16StandardDeviceViewModel when Loaded
            // fires. A null DataContext casts to null; any other type throws InvalidCastException.
            this._viewModel = (Rlc16StandardDeviceViewModel)this.DataContext;
        }
    }

    public class Rlc16StandardDeviceViewModel : Rlc16DeviceViewModel
    {
        private const string FRONT_IMAGE_PATH = "pack://application:,,,/Lantaria.Configurators.Packages.Vm600;Component/Images/rlc16_standard_front.png";
        private const string BACK_IMAGE_PATH = "pack://application:,,,/Lantaria.Configurators.Packages.Vm600;Component/Images/rlc16_standard.png";

        /// <summary>
        /// The base takes the back image before the front image, so the constants are passed in
        /// that order.
        /// </summary>
        public Rlc16StandardDeviceViewModel(ISlot slot, DeviceViewModelCreatorParameters deviceViewModelCreatorParameters)
            : base(slot, deviceViewModelCreatorParameters, BACK_IMAGE_PATH, FRONT_IMAGE_PATH)
        {
        }
    }
}
