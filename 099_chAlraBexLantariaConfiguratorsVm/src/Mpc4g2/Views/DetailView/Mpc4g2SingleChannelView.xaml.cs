/*
 * Code-behind for the channel view; its constructor only loads the XAML markup.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
    public partial class Mpc4g2SingleChannelView
    {
        public Mpc4g2SingleChannelView()
        {
            InitializeComponent();
        }
    }
}
