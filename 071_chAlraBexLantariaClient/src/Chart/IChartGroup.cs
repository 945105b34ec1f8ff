/*
 * Declares a page layout element that charts can be added to.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public interface IChartGroup : IChartPageLayoutElement
    {
        void AddChart(Chart chart);
    }
}
