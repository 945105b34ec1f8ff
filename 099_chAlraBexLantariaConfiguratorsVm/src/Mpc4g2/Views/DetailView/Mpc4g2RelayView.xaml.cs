using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView;

/// <summary>
/// Interaction logic for Mpc4g2RelayView.xaml
/// </summary>
public partial class Mpc4g2RelayView : UserControl
{
    #region Construction and Destruction

    public Mpc4g2RelayView()
    {
        // InitializeComponent builds the layout declared in the XAML. Elements named there stay
        // null until this call returns, so nothing in the constructor may use them before this
        // line.
        InitializeComponent();
    }

    #endregion
}

/// <summary>
/// Expose the view models for the <see cref="ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2RelayInputOwner"/> model.
/// Is now directly using the <see cref="Vm600RelayViewModel{M}"/> without overriding anything.
/// </summary>
public class Mpc4g2RelayViewModel : Vm600RelayViewModel<
    ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2RelayInputOwner>
{
    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of <see cref="Mpc4g2RelayViewModel"/>
    /// </summary>
    public Mpc4g2RelayViewModel(
        ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2RelayInputOwner relay)
        : base(relay)
    {
    }

    #endregion 

}
