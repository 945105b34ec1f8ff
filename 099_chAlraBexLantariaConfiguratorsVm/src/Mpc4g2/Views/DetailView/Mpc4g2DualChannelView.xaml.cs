/*
 * Code-behind for the dual channel detail view; it only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public partial class Mpc4g2DualChannelView : UserControl
  {
    public Mpc4g2DualChannelView()
    {
      InitializeComponent();
    }
  }
}
