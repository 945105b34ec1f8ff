/*
 * Axis system manager for waveform plots, built on the overlaid Cartesian base. Each waveform
 * series that is added gets a curve adapter that fits its kind and is added as its own amplitude
 * curve in the main sub-area. After each batch, axis grouping is rechecked for the single,
 * grouped-by-quantity and one-per-curve Y-axis modes. The X axis is a time axis or a value axis,
 * depending on the plot model's base dimension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class WaveformAxisSystemManager1PerCurve : OverlaidCartesian2DPlotAxisSystemManager
{
    private readonly WaveformPlotModel _waveformPlotModel;

    public WaveformAxisSystemManager1PerCurve(WaveformPlotModel waveformPlotModel) :
        base(waveformPlotModel)
    {
        _waveformPlotModel = waveformPlotModel ?? throw new ArgumentNullException(nameof(waveformPlotModel));
    }

    public override void Dispose()
    {
        // Nothing to do...
    }

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        // OfType skips series in the list that are not IWaveformSeries, so mixed lists are
        // accepted without error.
        foreach (var series in seriesList.OfType<IWaveformSeries>())
        {
            CurveSeries1IndexAdapter curveSeries;
            // Step series are tested before closed series, so a series that is both gets the step
            // adapter.
            if (series is IStepSeries rotorDataSeries)
            {
                curveSeries = new WaveformStepCurveSeriesAdapter(series, rotorDataSeries, _waveformPlotModel.XDimensionType);
            }
            else if (series is IClosedSeries closedSeries)
            {
                curveSeries = new ClosedCurveSeriesAdapter(closedSeries, _waveformPlotModel.XDimensionType);
            }
            else
            {
                curveSeries = new WaveformCurveSeriesAdapter(series, _waveformPlotModel.XDimensionType);
            }

            // The plot's baseline mode is passed on only when the plot supports baselines;
            // otherwise it is forced to Off.
            AddCurve(series, SeriesDimensionType.Amplitude, SubAreaComponentType.Main,
                _waveformPlotModel.SupportsBaseline ? _waveformPlotModel.BaselineMode : BaselineMode.Off, false,
                AxisType.ValueAxis, curveSeries);
        }

        // All three modes are checked on every call, whichever mode is active, so each grouping
        // stays consistent with the new curves.
        CheckAxisSystemGrouping(YAxisMode.Single);
        CheckAxisSystemGrouping(YAxisMode.GroupedByPhysicalQuantity);
        CheckAxisSystemGrouping(YAxisMode.OnePerCurve);
    }

    protected override Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType, SubAreaComponentType subAreaComponentType)
    {
        // The axis type comes from the plot model's base dimension; the xSeriesDimensionType
        // argument is not used here.
        var axisType = _waveformPlotModel.BaseDimensionType == SeriesDimensionType.Time
            ? AxisType.TimeAxis
            : AxisType.ValueAxis;

        return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
    }
}
