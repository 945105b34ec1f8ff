/*
 * Exposes a settable top and left position as doubles.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
    public interface IMovableComponent
    {
        double Top { get; set; }
        double Left { get; set; }
    }
}
