/*
 * Code-behind for the Rlc16SilRelay detail view, plus a view model that hands the relay to the
 * shared Vm600RelayViewModel base without adding anything.
 */
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Sil.Views.DetailView
{
    /// <summary>
    /// Interaction logic for Rlc16SilRelayView.xaml
    /// </summary>
    public partial class Rlc16SilRelayView : UserControl
    {
        public Rlc16SilRelayView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Only fixes the relay type argument; all behaviour comes from the base.
    /// </summary>
    public class Rlc16SilRelayViewModel : Vm600RelayViewModel<Rlc16SilRelay>
    {
        public Rlc16SilRelayViewModel(Rlc16SilRelay relay)
            : base(relay)
        { }
    }
}
