using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    /// <summary>
    /// Provides a visual representation of data cursor for polar waveform charts.
    /// </summary>
    public sealed class LightningPolarWaveformCursorView : LightningCircular2DCursorView
    {
        /// <summary>
        /// All behaviour comes from the circular 2D base view, which uses the base tracker
        /// amplitude lookup.
        /// </summary>
        public LightningPolarWaveformCursorView(SingleDataCursor1Index dataCursor, IValueDimension amplitudeDimension, IValueDimension phaseDimension, Circular2DChart circular2DChart)
            : base(dataCursor, amplitudeDimension, phaseDimension, circular2DChart)
        {
        }
    }
}
