/*
 * Records the start of a drag of a component view: the mouse and object positions at the start,
 * and a last valid position that begins equal to the start. Commit leaves the component where it
 * is when IsPositionValid is true, and otherwise moves it back to LastValidObjectPosition.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
  public class MovingTransaction
  {
    private readonly IMovableComponent _component;

    public FrameworkElement MovingObject { get; set; }

    public bool IsPositionValid { get; set; }

    public Point StartMousePosition { get; }

    public Point StartObjectPosition { get; }

    public Point LastValidObjectPosition { get; set; }

    public MovingTransaction(FrameworkElement movingObject, Point startMousePosition)
    {
      this.MovingObject = movingObject;
      this.StartMousePosition = startMousePosition;
      // The element's DataContext must implement IMovableComponent, or this cast throws.
      this._component = (IMovableComponent) this.MovingObject.DataContext;
      this.StartObjectPosition = new Point(this._component.Left, this._component.Top);
      this.LastValidObjectPosition = this.StartObjectPosition;
    }

    public void Commit()
    {
      if (this.IsPositionValid)
        return;
      this._component.Left = this.LastValidObjectPosition.X;
      this._component.Top = this.LastValidObjectPosition.Y;
    }
  }
}
