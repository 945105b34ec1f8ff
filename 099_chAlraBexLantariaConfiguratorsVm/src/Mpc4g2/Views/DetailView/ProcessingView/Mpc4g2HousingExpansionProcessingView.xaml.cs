/*
 * Code-behind for the housing expansion processing view; it only loads its XAML.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public partial class Mpc4g2HousingExpansionProcessingView
{
    public Mpc4g2HousingExpansionProcessingView()
    {
        InitializeComponent();
    }
}
