/*
 * Code-behind for the Rlc16StandardRelay detail view, together with a view model that passes the
 * relay to the shared Vm600RelayViewModel base.
 */
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Rlc16Standard.Views.DetailView
{
    /// <summary>
    /// Interaction logic for Rlc16StandardRelayView.xaml
    /// </summary>
    public partial class Rlc16StandardRelayView : UserControl
    {
        public Rlc16StandardRelayView()
        {
            InitializeComponent();
        }
    }
    
    /// <summary>
    /// Adds nothing to the base beyond fixing the relay type to Rlc16StandardRelay.
    /// </summary>
    public class Rlc16StandardRelayViewModel : Vm600RelayViewModel<Rlc16StandardRelay>
    {
        public Rlc16StandardRelayViewModel(Rlc16StandardRelay relay)
            : base(relay)
        { }
    }
}
