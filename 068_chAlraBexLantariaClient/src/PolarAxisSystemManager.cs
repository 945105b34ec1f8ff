/*
 * Builds and tears down the axis systems of a polar plot model for vector series, keeping three
 * parallel layouts, one per Y-axis mode (Single, GroupedByPhysicalQuantity, OnePerCurve), in step.
 * In every mode, each added vector series gets an axis system group. The group holds a polar axis
 * system plotting amplitude against phase, and one Cartesian trend axis system that carries both
 * an amplitude curve and a phase curve against the model's trend X dimension. A group is found by
 * the series ids it already holds and is created when none is found; new groups are registered
 * with the model as separated elements in one batch per mode. Removing series takes out and then
 * disposes each group that holds a removed series; removing all series clears each mode wholesale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

using ch.AlraBex.Lantaria;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

internal class PolarAxisSystemManager: AxisSystemManagerBase
{
    /// <summary>
    /// Shared by every group and axis system created here; it supplies the per-mode element lists,
    /// the axes, and the baseline and slow-roll settings passed to each curve.
    /// </summary>
    private readonly PolarPlotModel _polarPlotModel;


    public PolarAxisSystemManager(PolarPlotModel polarPlotModel)
    {
        _polarPlotModel = polarPlotModel ?? throw new ArgumentNullException("polarPlotModel");
    }



    /// <summary>
    /// Only IVectorSeries are placed; any other series in the list is ignored.
    /// </summary>
    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        AddSeries(seriesList.OfType<IVectorSeries>());
    }



    /// <summary>
    /// The same series has a group in each of the three modes, so each mode's layout is cleaned
    /// separately.
    /// </summary>
    public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
    {
        HandleSeriesRemoved(seriesList, YAxisMode.Single);
        HandleSeriesRemoved(seriesList, YAxisMode.GroupedByPhysicalQuantity);
        HandleSeriesRemoved(seriesList, YAxisMode.OnePerCurve);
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



    private void AddSeries(IEnumerable<IVectorSeries> series)
    {
        AddSeries(series, YAxisMode.Single);
        AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
        AddSeries(series, YAxisMode.OnePerCurve);
    }



    /// <summary>
    /// New groups are collected and handed to the model together after the loop, one call per mode.
    /// </summary>
    private void AddSeries(IEnumerable<IVectorSeries> seriesList, YAxisMode yAxisMode)
    {
        var axisSystemGroupsToBeAdded = new List<IAxisSystemElement>();

        foreach (var series in seriesList)
        {
            var axisSystemGroup = GetAxisSystemGroup(yAxisMode, series);
            bool axisSystemGroupJustCreated = false;
            
            // No group in this mode holds the series yet, so a fresh group is built and flagged
            // for registration.
            if (axisSystemGroup == null)
            {
                axisSystemGroup = new AxisSystemGroup(_polarPlotModel);
                axisSystemGroupJustCreated = true;
            }
            
            AddSeriesToPolarChart(series, yAxisMode, axisSystemGroup);
            AddSeriesToTrendCharts(series, yAxisMode, SeriesDimensionType.Amplitude, axisSystemGroup, SubAreaComponentType.PolarAmplitude);
            AddSeriesToTrendCharts(series, yAxisMode, SeriesDimensionType.Phase, axisSystemGroup, SubAreaComponentType.PolarPhase);

            // A new group is registered only if it ended up with at least one axis system. New
            // groups reach the model only after the loop, so GetAxisSystemGroup cannot see them,
            // and each series without a group gets a group of its own.
            if (axisSystemGroupJustCreated && axisSystemGroup.AxisSystems != null && axisSystemGroup.AxisSystems.Any())
            {
                axisSystemGroupsToBeAdded.Add(axisSystemGroup);
            }
        }

        if (axisSystemGroupsToBeAdded.Any())
        {
            _polarPlotModel.AddSeparatedAxisSystemElements(axisSystemGroupsToBeAdded.ToArray(), yAxisMode);
        }
    }


    
    private void AddSeriesToPolarChart(IVectorSeries series, YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup)
    {
        var polarAxisSystem = GetOrCreatePolarAxisSystem(series, yAxisMode, axisSystemGroup);
        // Amplitude is the radial dimension and phase the angular one; the model's baseline mode
        // is used only when it supports baselines, otherwise Off.
        var curve = polarAxisSystem.CreateCurve(series, SeriesDimensionType.Amplitude, SeriesDimensionType.Phase, _polarPlotModel.SupportsBaseline ? _polarPlotModel.BaselineMode : BaselineMode.Off, _polarPlotModel.ApplySlowRollCompensation);
        var yValueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
        yValueDimension.ValueAxis = GetValueAxis(polarAxisSystem, yAxisMode, yValueDimension, SubAreaComponentType.PolarMain, AxisId.PolarAmplitude, AxisType.ValueAxis);

        // The value axis is set on the dimension before registration; an existing PolarAmplitude
        // axis in the system is kept as is.
        polarAxisSystem.AddAxisIfNotExist(AxisId.PolarAmplitude, yValueDimension.ValueAxis);
        polarAxisSystem.AddCurve(curve);
    }



    /// <summary>
    /// Called twice per series, once for amplitude and once for phase, so both trend curves land in
    /// the same Cartesian axis system and differ only in Y dimension and chart position.
    /// </summary>
    private void AddSeriesToTrendCharts(IVectorSeries series, YAxisMode yAxisMode, SeriesDimensionType ySeriesDimensionType, AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType)
    {
        var cartesianAxisSystem = GetOrCreateTrendsAxisSystem(yAxisMode, axisSystemGroup, subAreaComponentType);
        
        var curve = cartesianAxisSystem.CreateCurve(series,
                                                    _polarPlotModel.TrendXDimensionType,
                                                    ySeriesDimensionType,
                                                    _polarPlotModel.SupportsBaseline ? _polarPlotModel.BaselineMode : BaselineMode.Off,
                                                    _polarPlotModel.ApplySlowRollCompensation);

        // European layout puts the amplitude chart at position 0 and phase at 1; any other
        // convention swaps them.
        if (PlotLayoutConvention.DefaultConvention == PlotLayoutConventions.European)
        {
            curve.ChartPositionIndex = (subAreaComponentType == SubAreaComponentType.PolarAmplitude) ? 0 : 1;
        }
        else //North american layout convention
        {
            curve.ChartPositionIndex = (subAreaComponentType == SubAreaComponentType.PolarAmplitude) ? 1 : 0;
        }

        var yValueDimension = (CurveValueDimension)curve[ySeriesDimensionType];
        yValueDimension.ValueAxis = GetValueAxis(cartesianAxisSystem, yAxisMode, yValueDimension, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);

        cartesianAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yValueDimension.ValueAxis);
        cartesianAxisSystem.AddCurve(curve);
    }



    /// <summary>
    /// The group list is copied with ToList before matching. Only removed series that are
    /// ISeries1Index are matched, by looking for them among the series of each group's curves.
    /// </summary>
    private void HandleSeriesRemoved(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
    {
        var axisSystemGroups = _polarPlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().ToList();
        var seriesListToBeDeleted = new List<AxisSystemGroup>();

        foreach (var removedSeries in seriesList.OfType<ISeries1Index>())
        {
            seriesListToBeDeleted.AddRange(axisSystemGroups.Where(e => e.AxisSystems.SelectMany(a => a.Curves).Select(c => c.Series).Contains(removedSeries)));
        }

        if (seriesListToBeDeleted.Count <= 0)
        {
            return;
        }

        // Groups are taken out of the model before they are disposed.
        _polarPlotModel.RemoveSeparatedAxisSystemElements(seriesListToBeDeleted, yAxisMode);

        foreach (var axisSystemGroup in seriesListToBeDeleted)
        {
            axisSystemGroup.Dispose();
        }
    }



    private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
    {
        _polarPlotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);
    }



    private AxisSystemGroup GetAxisSystemGroup(YAxisMode yAxisMode, IVectorSeries series)
    {
        var groups = _polarPlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>();
        return GetAxisSystemGroupContainingSeries(series.Id, groups);
    }
    
    
    
    /// <summary>
    /// SingleOrDefault throws if more than one group holds the id, so a series must sit in at most
    /// one group per mode.
    /// </summary>
    private static AxisSystemGroup GetAxisSystemGroupContainingSeries(Guid seriesId, IEnumerable<AxisSystemGroup> axisSystemGroups)
    {
        return axisSystemGroups.SingleOrDefault(asg => asg.AxisSystems.Any(axisSystem => axisSystem.GetSeriesIds().Contains(seriesId)));
    }
    
    
    
    /// <summary>
    /// A group holds at most one Cartesian system. subAreaComponentType matters only when the
    /// system is created, so the phase call reuses the system and X axis made by the amplitude
    /// call.
    /// </summary>
    private Cartesian2DAxisSystem GetOrCreateTrendsAxisSystem(YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType)
    {
        var cartesianAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().SingleOrDefault();

        if (cartesianAxisSystem == null)
        {
            cartesianAxisSystem = new Cartesian2DAxisSystem(_polarPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.PolarAmplitudeAndPhase);

            // A Time trend dimension gets a time axis; any other dimension gets a plain value
            // axis.
            var trendXAxisType = _polarPlotModel.TrendXDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;
            var trendXValueAxis = _polarPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, trendXAxisType);

            cartesianAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, trendXValueAxis);
            axisSystemGroup.AddAxisSystemIfNotExist(cartesianAxisSystem);
        }

        return cartesianAxisSystem;
    }
    
    
    
    private PolarAxisSystem GetOrCreatePolarAxisSystem(IVectorSeries series, YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup)
    {
        var polarAxisSystem = axisSystemGroup.AxisSystems.OfType<PolarAxisSystem>().SingleOrDefault();

        if (polarAxisSystem == null)
        {
            polarAxisSystem = new PolarAxisSystem(_polarPlotModel, SubAreaComponentType.PolarMain);
            // The configuration of the series that creates the polar system fixes its angular
            // axis; later series added to the group reuse that axis.
            var configuration = series.VectorSeriesConfiguration;

            var polarAngularAxis = _polarPlotModel.GetAngularValueAxis(
                                                                        yAxisMode,
                                                                        configuration.ProbeOrientation,
                                                                        configuration.TachoOrientation,
                                                                        configuration.RotationDirection,
                                                                        _polarPlotModel.OriginAtProbeLocation);

            polarAxisSystem.AddAxisIfNotExist(AxisId.PolarAngle, polarAngularAxis);
            axisSystemGroup.AddAxisSystemIfNotExist(polarAxisSystem);
        }

        return polarAxisSystem;
    }
}
