/*
 * Code-behind for the right shaft end control; its constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.SystemComponents.ProcessingVariation
{
  public partial class ShaftEndRight : UserControl
  {
    public ShaftEndRight()
    {
      InitializeComponent();
    }
  }
}
