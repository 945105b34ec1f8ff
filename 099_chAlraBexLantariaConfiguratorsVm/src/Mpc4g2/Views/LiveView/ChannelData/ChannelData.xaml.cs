/*
 * A WPF user control that hands two bindable values, a channel and a devices data interface, to
 * the view model set as the DataContext of its RootContainer element. Each dependency property has
 * a change callback that casts that DataContext to ChannelDataViewModel and assigns the new value
 * to it.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.ChannelData
{
    /// <summary>
    /// Interaction logic for ChannelData.xaml
    /// </summary>
    public partial class ChannelData : UserControl
    {
        #region Channel
        /// <summary>
        /// The default is null, and the callback runs only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty ChannelProperty =
                    DependencyProperty.Register("Channel", typeof(Mpc4g2Channel), typeof(ChannelData), new PropertyMetadata(null, OnChannelPropertyChanged));
        public Mpc4g2Channel Channel
        {
            get => (Mpc4g2Channel)GetValue(ChannelProperty);
            set => SetValue(ChannelProperty, value);
        }

        private static void OnChannelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChannelData view = (ChannelData)d;
            // The view model is read from RootContainer on every change rather than cached, so a
            // replaced DataContext still receives later values.
            ChannelDataViewModel viewModel = (ChannelDataViewModel)view.RootContainer.DataContext;

            viewModel.Channel = (Mpc4g2Channel)e.NewValue;
        }


        #endregion
        #region DevicesDataInterface
        public static readonly DependencyProperty DevicesDataInterfaceProperty =
                    DependencyProperty.Register("DevicesDataInterface", typeof(DevicesDataInterface), typeof(ChannelData), new PropertyMetadata(null, OnDataInterfaceChanged));
        public DevicesDataInterface DevicesDataInterface
        {
            get => (DevicesDataInterface)GetValue(DevicesDataInterfaceProperty);
            set => SetValue(DevicesDataInterfaceProperty, value);
        }

        private static void OnDataInterfaceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChannelData view = (ChannelData)d;
            ChannelDataViewModel viewModel = (ChannelDataViewModel)view.RootContainer.DataContext;

            // This works like the Channel callback, and setting null clears the view model's
            // interface.
            viewModel.DevicesDataInterface = (DevicesDataInterface)e.NewValue;
        }
        #endregion



        public ChannelData()
        {
            // This builds the XAML tree, including RootContainer, which both callbacks rely on.
            InitializeComponent();
        }
    }
}
