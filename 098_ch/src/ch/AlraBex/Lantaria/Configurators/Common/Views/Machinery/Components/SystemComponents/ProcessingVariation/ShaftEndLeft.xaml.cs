/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.SystemComponents.ProcessingVariation
{
  public partial class ShaftEndLeft : UserControl
  {
    public ShaftEndLeft() => this.InitializeComponent();
  }
}
