/*
 * Code-behind for the fault relay detail view; it only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public partial class Mpc4g2FaultRelayView : UserControl
  {
    public Mpc4g2FaultRelayView()
    {
      InitializeComponent();
    }
  }
}
