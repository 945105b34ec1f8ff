/*
 * Adds each long waveform series and each state series as a curve on the main sub-area, with an
 * amplitude Y dimension, baseline off and no slow-roll compensation. The two kinds differ only in
 * axis type: a value axis for waveforms and a state axis for state series.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class StateAxisSystemManager : OverlaidCartesian2DPlotAxisSystemManager
{
    public StateAxisSystemManager(Cartesian2DPlotModel cartesian2DPlotModel)
        : base(cartesian2DPlotModel)
    {
    }

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        // Waveform curves are added before state curves.
        foreach (ILongWaveformSeries item in seriesList.OfType<ILongWaveformSeries>())
        {
            AddCurve(item, SeriesDimensionType.Amplitude, SubAreaComponentType.Main, BaselineMode.Off, applySlowRollCompensation: false, AxisType.ValueAxis);
        }
        foreach (StateSeries item2 in seriesList.OfType<StateSeries>())
        {
            AddCurve(item2, SeriesDimensionType.Amplitude, SubAreaComponentType.Main, BaselineMode.Off, applySlowRollCompensation: false, AxisType.StateAxis);
        }
    }

    public override void Dispose()
    {
    }
}
