#region using

using ch.AlraBex.Lantaria.Client.AxisSystem;

#endregion

namespace ch.AlraBex.Lantaria.Client.Chart;

    /// <summary>
    /// Represents an x-time axis for display waveform data.
    /// </summary>
    public class ChartWaveformXTimeAxis : ChartTimeAxis
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ChartWaveformXTimeAxis"/> class.
    /// </summary>
    /// <param name="chart">The associated chart.</param>
    /// <param name="axisId">The unique identifier for this axis.</param>
    /// <param name="timeAxis">The associated x time axis.</param>
    public ChartWaveformXTimeAxis(Chart chart, AxisId axisId, TimeAxis timeAxis) : base(chart, axisId, timeAxis)
    {
    }
}
