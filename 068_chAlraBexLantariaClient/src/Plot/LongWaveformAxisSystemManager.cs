/*
 * Turns newly added series into curves for a separated Cartesian plot. Long waveform series are
 * wrapped in a waveform adapter bound to the plot model's X dimension type. State series are
 * passed with no adapter. All curves are then handed to the base class in a single AddCurves call,
 * with baseline off and an amplitude Y dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class LongWaveformAxisSystemManager : SeparatedCartesian2DPlotAxisSystemManager
{
    /// <summary>
    /// Kept only to read XDimensionType when building waveform adapters for added series.
    /// </summary>
    private readonly LongWaveformPlotModel m_longWaveformPlotModel;

    public LongWaveformAxisSystemManager(LongWaveformPlotModel longWaveformPlotModel)
        : base(longWaveformPlotModel)
    {
        // The base constructor has already received the argument by the time this check runs.
        if (longWaveformPlotModel == null)
        {
            throw new ArgumentNullException("longWaveformPlotModel");
        }
        m_longWaveformPlotModel = longWaveformPlotModel;
    }

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        SeriesDimensionType[] yDimensionTypes = new SeriesDimensionType[1] { SeriesDimensionType.Amplitude };
        // Single element left at the enum's default value, shared by every curve built in this
        // call.
        SubAreaComponentType[] subAreaComponentTypes = new SubAreaComponentType[1];
        List<CurveInfo> list = new List<CurveInfo>();
        foreach (ILongWaveformSeries item in seriesList.OfType<ILongWaveformSeries>())
        {
            CurveSeries1IndexAdapter series1IndexAdapter = new WaveformCurveSeriesAdapter(item, m_longWaveformPlotModel.XDimensionType);
            list.Add(new CurveInfo(item, yDimensionTypes, subAreaComponentTypes, series1IndexAdapter));
        }
        foreach (StateSeries item2 in seriesList.OfType<StateSeries>())
        {
            // State series get a null adapter, unlike waveform series.
            list.Add(new CurveInfo(item2, yDimensionTypes, subAreaComponentTypes, null));
        }
        // Long waveform curves precede state curves in the list; an empty list is still passed on.
        AddCurves(list, BaselineMode.Off, false);
    }

    public override void Dispose()
    {
    }
}
