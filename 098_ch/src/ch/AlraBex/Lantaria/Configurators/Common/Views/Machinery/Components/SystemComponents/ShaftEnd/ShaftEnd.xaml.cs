/*
 * Code-behind for a user control whose constructor only loads its XAML content.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.SystemComponents.ShaftEnd
{
  public partial class ShaftEnd : UserControl
  {
    public ShaftEnd() => this.InitializeComponent();
  }
}
