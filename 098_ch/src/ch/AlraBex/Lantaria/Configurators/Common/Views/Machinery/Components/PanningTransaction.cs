/*
 * Carries one mouse position for a pan, set at construction and replaceable afterwards through its
 * setter.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
  public class PanningTransaction
  {
    public Point MousePosition { get; set; }

    public PanningTransaction(Point mousePosition) => this.MousePosition = mousePosition;
  }
}
