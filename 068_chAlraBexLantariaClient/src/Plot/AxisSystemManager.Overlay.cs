/*
 * Axis system manager for waveform plots, built on the separated Cartesian base. It turns every
 * added series into a curve description: one amplitude dimension in the main sub-area with an
 * adapter chosen by series kind. The whole batch is then handed to AddCurves in one call. The X
 * axis type follows the X dimension asked for, so time dimensions get a time axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class WaveformAxisSystemManagerOverlay : SeparatedCartesian2DPlotAxisSystemManager
{
    private readonly WaveformPlotModel m_waveformPlotModel;

    public WaveformAxisSystemManagerOverlay(WaveformPlotModel waveformPlotModel) :
        base(waveformPlotModel)
    {
        m_waveformPlotModel = waveformPlotModel ?? throw new ArgumentNullException(nameof(waveformPlotModel));
    }

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        // These single-element arrays are shared by every CurveInfo built in the loop below.
        SeriesDimensionType[] plotDimensions = [SeriesDimensionType.Amplitude];
        SubAreaComponentType[] subAreaComponentTypes = [SubAreaComponentType.Main];

        List<CurveInfo> curveInfoList = [];

        // Cast throws InvalidCastException as soon as it meets a series that is not
        // IWaveformSeries, so callers must pass only waveform series.
        foreach (var series in seriesList.Cast<IWaveformSeries>())
        {
            CurveSeries1IndexAdapter curveSeries;
            // Step is tested before closed, so a series implementing both interfaces gets the step
            // adapter.
            if (series is IStepSeries stepSeries)
            {
                curveSeries = new WaveformStepCurveSeriesAdapter(series, stepSeries, m_waveformPlotModel.XDimensionType);
            }
            else if (series is IClosedSeries closedSeries)
            {
                curveSeries = new ClosedCurveSeriesAdapter(closedSeries, m_waveformPlotModel.XDimensionType);
            }
            else
            {
                curveSeries = new WaveformCurveSeriesAdapter(series, m_waveformPlotModel.XDimensionType);
            }

            curveInfoList.Add(new CurveInfo(series, plotDimensions, subAreaComponentTypes,
                    curveSeries));
        }

        // Baseline mode is used only when the plot supports it; otherwise it is Off.
        AddCurves(curveInfoList, m_waveformPlotModel.SupportsBaseline ? m_waveformPlotModel.BaselineMode : BaselineMode.Off, false);
    }

    public override void Dispose()
    {
        // Nothing to do...
    }

    protected override Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType, SubAreaComponentType subAreaComponentType)
    {
        // A Time dimension gives a TimeAxis; any other dimension, for example Amplitude, gives a
        // ValueAxis.
        var axisType = Equals(xSeriesDimensionType, SeriesDimensionType.Time)
            ? AxisType.TimeAxis
            : AxisType.ValueAxis;

        return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
    }
}
