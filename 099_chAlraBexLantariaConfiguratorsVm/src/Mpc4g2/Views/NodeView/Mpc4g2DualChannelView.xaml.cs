/*
 * Code-behind for the dual-channel control; it only loads its markup.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView
{
   public partial class Mpc4g2DualChannelView : UserControl
   {
      public Mpc4g2DualChannelView()
      {
         InitializeComponent();
      }
   }
}
