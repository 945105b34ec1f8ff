namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.GeneralBottomView
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for Mpc4g2GenericSingleChannelGeneralBottomView.xaml.
    /// </summary>
    public partial class Mpc4g2GenericSingleChannelGeneralBottomView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2GenericSingleChannelGeneralBottomView" /> class.
        /// </summary>
        public Mpc4g2GenericSingleChannelGeneralBottomView()
        {
            // Declares no properties. The RootContainer panel in its XAML is empty and sets no
            // data context, so it inherits the parent's.
            InitializeComponent();
        }
    }
}
