/*
 * Value axis type for waveform x axes; it adds no behavior and passes every argument to
 * ChartValueAxis, with "{0}" as the default title format.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class ChartWaveformXValueAxis : ChartValueAxis
    {
        public ChartWaveformXValueAxis(Chart chart, AxisId axisId, ValueAxis valueAxis, int axisIndex, string titleFormat = "{0}")
            : base(chart, axisId, valueAxis, axisIndex, titleFormat)
        {
        }
    }
}
