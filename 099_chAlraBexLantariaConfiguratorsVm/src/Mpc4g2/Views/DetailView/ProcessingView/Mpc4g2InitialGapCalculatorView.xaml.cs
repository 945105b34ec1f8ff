/*
 * Code-behind for the initial gap calculator view; it only loads its XAML.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public partial class Mpc4g2InitialGapCalculatorView
{
    public Mpc4g2InitialGapCalculatorView()
    {
        InitializeComponent();
    }
}
