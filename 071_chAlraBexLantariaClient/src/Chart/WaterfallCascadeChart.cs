#region using

using ch.AlraBex.Lantaria.Client.AxisSystem;

#endregion

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Specific implementation of the Cartesian3DChart for the WaterfallCascadeChart
    /// </summary>
    public class WaterfallCascadeChart : Cartesian3DChart
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WaterfallCascadeChart(IChartOwner owner, Cartesian3DAxisSystem axisSystem, Chart3DViewPoint viewPoint,
                                     Chart3DDimensions dimensions)
            : base(owner, axisSystem, viewPoint, dimensions, false, false)
        {
            // Both base flags are passed as false; the adapter is loaded after base construction,
            // when the chart state is complete.
            LoadChartAdapter();
        }
    }
}
