/*
 * Declares an element holding a settable parent chart page layout element.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
    public interface ISubLayoutElement
    {
        IChartPageLayoutElement Parent { get; set; }
    }
}
