/*
 * Position and fixed size of an item that can be moved on the canvas.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
    public interface IMovableComponent
    {
        double Top { get; set; }
        double Left { get; set; }

        double Width { get; }
        double Height { get; }
    }
}
