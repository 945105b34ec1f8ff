namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public partial class Mpc4g2CollarInitialGapCalculatorView
{
    public Mpc4g2CollarInitialGapCalculatorView()
    {
        InitializeComponent();
    }
}
