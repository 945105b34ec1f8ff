using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Stands in for the bearing temperature chart group factory the loader registers: no bearing
    /// temperature plot stands in the sources, so it applies to no plot.
    /// </summary>
    public class LightningBearingTemperatureChartGroupFactory : IChartGroupFactory
    {
        public bool IsApplicable(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            return false;
        }

        public IChartGroup CreateChartGroup(AxisSystemGroup axisSystemGroup, Plot.Plot plot)
        {
            throw new ArgumentException("Plot is not applicable.", "plot");
        }

        public int GetFactoryPriority()
        {
            return 200;
        }
    }
}
