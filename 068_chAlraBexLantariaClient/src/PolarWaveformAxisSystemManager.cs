/*
 * Places waveform series on a polar waveform plot model, keeping the overlaid axis-system layouts
 * of all three Y-axis modes in step. In each mode, a series joins the first existing
 * PolarWaveformAxisSystem whose angular axis and curves are compatible with it. If none fits, it
 * gets a new system that is registered with the model at once. A series whose angular dimension is
 * not supported only puts its axis system in an error state. After a batch is placed, the model's
 * overlaid layout is checked once per mode; removals are delegated to AxisSystemManagerHelper or
 * clear each mode wholesale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

using ch.AlraBex.Lantaria;

internal class PolarWaveformAxisSystemManager: AxisSystemManagerBase
{
    private readonly PolarWaveformPlotModel _polarWaveformPlotModel;


    public PolarWaveformAxisSystemManager(PolarWaveformPlotModel polarWaveformPlotModel)
    {
        _polarWaveformPlotModel = polarWaveformPlotModel ?? throw new ArgumentNullException("polarWaveformPlotModel");
    }
    
    
    
    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        // An empty list skips the layout check entirely; a non-empty list with no waveform series
        // still reaches CheckOverlaidLayout for every mode.
        if (!seriesList.Any())
        {
            return;
        }

        AddSeries(seriesList.OfType<IWaveformSeries>());
    }



    public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
    {
        AxisSystemManagerHelper.HandleSeriesRemoved(_polarWaveformPlotModel, seriesList, YAxisMode.Single);
        AxisSystemManagerHelper.HandleSeriesRemoved(_polarWaveformPlotModel, seriesList, YAxisMode.GroupedByPhysicalQuantity);
        AxisSystemManagerHelper.HandleSeriesRemoved(_polarWaveformPlotModel, seriesList, YAxisMode.OnePerCurve);
    }



    public override void HandleBeforeAllSeriesRemoved()
    {
        //Intentionally left blank
    }



    public override void HandleAllSeriesRemoved()
    {
        HandleAllSeriesRemoved(YAxisMode.Single);
        HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
        HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
    }



    public override void HandleBeforeDataCursorChanged()
    {
        //Intentionally left blank
    }
    
    
    
    public override void HandleDataCursorChanged()
    {
        //Intentionally left blank
    }
    
    
    
    public override void Dispose()
    {
        //Intentionally left blank
    }



    private void HandleAllSeriesRemoved(YAxisMode axisMode)
    {
        _polarWaveformPlotModel.RemoveAllOverlaidAxisSystemElements(axisMode, true);
    }



    /// <summary>
    /// Returns the first axis system, in list order, that accepts the series, or null so the caller
    /// creates one.
    /// </summary>
    private PolarWaveformAxisSystem GetAxisSystem(YAxisMode axisMode, IWaveformSeries waveformSeries)
    {
        var axisSystems = _polarWaveformPlotModel.OverlaidAxisSystemElements[axisMode].OfType<PolarWaveformAxisSystem>();

        foreach(var axisSystem in axisSystems)
        {
            // A system without an angular axis skips the orientation check; otherwise rotation
            // direction and tacho orientation must both match.
            if(axisSystem.AngularAxis != null && !AreCompatible(axisSystem, waveformSeries))
            {
                continue;
            }

            // All is true when there are no waveform curves, so an axis system with no curves
            // accepts any series that passes the orientation check.
            var allSeriesAreCompatible = axisSystem.Curves
                .Select(c => c.Series)
                .OfType<IWaveformSeries>()
                .All(s => s.WaveformSeriesConfiguration.IsCompatibleWith(waveformSeries.WaveformSeriesConfiguration));

            if(allSeriesAreCompatible)
            {
                return axisSystem;
            }
        }

        return null;
    }



    private static bool AreCompatible(PolarWaveformAxisSystem axisSystem, IWaveformSeries waveformSeries)
    {
        return axisSystem.AngularAxis.RotationDirection == waveformSeries.WaveformSeriesConfiguration.RotationDirection &&
               axisSystem.AngularAxis.TachoOrientation == waveformSeries.WaveformSeriesConfiguration.TachoOrientation;
    }

 

    private void AddSeries(IEnumerable<IWaveformSeries> seriesList)
    {
        foreach(var series in seriesList)
        {
            AddSeries(series, YAxisMode.Single);
            AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
            AddSeries(series, YAxisMode.OnePerCurve);
        }

        // The layout is checked once per mode after the whole batch, not after each series.
        _polarWaveformPlotModel.CheckOverlaidLayout(YAxisMode.Single);
        _polarWaveformPlotModel.CheckOverlaidLayout(YAxisMode.GroupedByPhysicalQuantity);
        _polarWaveformPlotModel.CheckOverlaidLayout(YAxisMode.OnePerCurve);
    }



    private void AddSeries(IWaveformSeries series, YAxisMode yAxisMode)
    {
        var polarWaveformAxisSystem = GetAxisSystem(yAxisMode, series);
        var axisSystemWasNewlyCreated = false;

        if (polarWaveformAxisSystem == null)
        {
            polarWaveformAxisSystem = new PolarWaveformAxisSystem(_polarWaveformPlotModel, SubAreaComponentType.PolarMain);
            axisSystemWasNewlyCreated = true;
        }

        AddSeriesToPolarChart(series, yAxisMode, polarWaveformAxisSystem);

        if (axisSystemWasNewlyCreated)
        {
            // Registered immediately, so later series in the same batch can find and share it;
            // this also happens when the series only set the error state.
            _polarWaveformPlotModel.AddOverlaidAxisSystemElements(new IAxisSystemElement[] { polarWaveformAxisSystem }, yAxisMode);
        }
    }
    
    
    
    private void AddSeriesToPolarChart(IWaveformSeries series, YAxisMode yAxisMode, PolarWaveformAxisSystem polarWaveformAxisSystem)
    {
        // An unsupported series adds no axis and no curve to the system.
        if (!series.IsDimensionSupported(_polarWaveformPlotModel.AngularDimensionType))
        {
            polarWaveformAxisSystem.SetErrorState(series);
            return;
        }

        // The angular axis is added before the curve; an existing PolarAngle axis is kept, and
        // GetAxisSystem has already ensured its orientation matches.
        AddAngularAxisToAxisSystem(polarWaveformAxisSystem, yAxisMode, series.SeriesConfiguration);

        var curve = polarWaveformAxisSystem.CreateCurve(series, SeriesDimensionType.Amplitude, _polarWaveformPlotModel.AngularDimensionType, BaselineMode.Off, false);
        // Any earlier data limitation is cleared before limiting the curve to the last values
        // along the angular dimension.
        curve.SeriesAdapter.ClearDataLimitation();
        curve.SeriesAdapter.SetLastValuesDataLimitation(_polarWaveformPlotModel.AngularDimensionType);
        
        var yValueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
        yValueDimension.ValueAxis = GetValueAxis(polarWaveformAxisSystem, yAxisMode, yValueDimension, SubAreaComponentType.PolarMain, AxisId.PolarAmplitude, AxisType.ValueAxis);
        // The series' inversion setting is written onto whichever value axis GetValueAxis
        // returned.
        yValueDimension.ValueAxis.AxisInverted = series.SeriesConfiguration.AxisInverted;

        polarWaveformAxisSystem.AddAxisIfNotExist(AxisId.PolarAmplitude, yValueDimension.ValueAxis);
        polarWaveformAxisSystem.AddCurve(curve);
    }



    private void AddAngularAxisToAxisSystem(PolarWaveformAxisSystem polarAxisSystem, YAxisMode yAxisMode, ISeriesConfiguration seriesConfiguration)
    {
        var polarAngularAxis = _polarWaveformPlotModel.GetAngularValueAxis(
                                    yAxisMode,
                                    seriesConfiguration.TachoOrientation,
                                    seriesConfiguration.RotationDirection,
                                    _polarWaveformPlotModel.OriginAtProbeLocation);

        polarAxisSystem.AddAxisIfNotExist(AxisId.PolarAngle, polarAngularAxis);
    }
}
