/*
 * Builds the separated axis layout of a shaft centerline plot from newly added series, once for
 * each of the three Y axis modes. Each series gets a fresh AxisSystemGroup that collects the axis
 * systems created for it. One is a trend system shared by its horizontal and vertical gap curves,
 * and the other is a main system that plots horizontal gap against vertical gap. Lookups check the
 * systems already registered on the plot model for that mode, so existing systems are reused
 * rather than duplicated. Only groups that gained at least one axis system are handed to the plot
 * model, keyed by mode.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

#endregion

internal class ShaftCenterlineSeparatedAxisSystemManager : SeparatedCartesian2DPlotAxisSystemManager
{
    readonly ShaftCenterlinePlotModel m_shaftCenterlinePlotModel;

    public ShaftCenterlineSeparatedAxisSystemManager(ShaftCenterlinePlotModel shaftCenterlinePlotModel) : base(shaftCenterlinePlotModel)
    {
        if (shaftCenterlinePlotModel == null)
        {
            throw new ArgumentNullException(StringTable.Get(47570));
        }

        m_shaftCenterlinePlotModel = shaftCenterlinePlotModel;
    }

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        // Series that are not IShaftCenterlineSeries are dropped here. The filtered sequence is
        // lazy and is enumerated again for each mode in AddSeries.
        AddSeries(seriesList.OfType<IShaftCenterlineSeries>());
    }

    public override void Dispose()
    {
    }

    void AddSeries(IEnumerable<IShaftCenterlineSeries> series)
    {
        // Each call builds its own complete set of groups and registers them under its own mode,
        // so one series ends up with separate axis systems per mode.
        AddSeries(series, YAxisMode.Single);
        AddSeries(series, YAxisMode.OnePerCurve);
        AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
    }

    void AddSeries(IEnumerable<IShaftCenterlineSeries> seriesList, YAxisMode yAxisMode)
    {
        var axisSystemElements = new List<IAxisSystemElement>();

        foreach (var series in seriesList)
        {
            var axisSystemGroup = new AxisSystemGroup(m_shaftCenterlinePlotModel);

            AddCurveToTrend(series, yAxisMode, SeriesDimensionType.HorizontalGap,
                SubAreaComponentType.ShaftCenterlineHorizontalGap, axisSystemGroup);
            AddCurveToTrend(series, yAxisMode, SeriesDimensionType.VerticalGap,
                SubAreaComponentType.ShaftCenterlineVerticalGap, axisSystemGroup);
            AddCurveToShaftCenterline(series, yAxisMode, axisSystemGroup);

            // A group stays empty when every system the series needed was already registered. For
            // example, a series whose trend and main systems both exist adds nothing, and its
            // group is skipped.
            if (axisSystemGroup.AxisSystems != null && axisSystemGroup.AxisSystems.Any())
            {
                axisSystemElements.Add(axisSystemGroup);
            }
        }

        // The plot model is called only when at least one group is new, and it receives all of
        // this mode's groups in one array.
        if (axisSystemElements.Any())
        {
            m_shaftCenterlinePlotModel.AddSeparatedAxisSystemElements(axisSystemElements.ToArray(), yAxisMode);
        }
    }

    void AddCurveToTrend(IShaftCenterlineSeries series, YAxisMode yAxisMode, SeriesDimensionType yDimensionType,
        SubAreaComponentType subAreaComponentType, AxisSystemGroup axisSystemGroup)
    {
        var axisSystem = GetOrCreateAxisSystem(series, yAxisMode, subAreaComponentType, axisSystemGroup);

        var curve = axisSystem.CreateCurve(series, m_shaftCenterlinePlotModel.XDimensionType, yDimensionType,
            BaselineMode.Off, false);

        // Both gap curves share one trend axis system. This index puts the vertical gap curve at
        // chart position 1 and the horizontal gap curve at 0.
        curve.ChartPositionIndex =
            subAreaComponentType == SubAreaComponentType.ShaftCenterlineVerticalGap
                ? 1
                : 0;

        var yCurveValueDimension = (CurveValueDimension) curve[yDimensionType];

        // The base helper resolves the Y axis for this mode, and the system adds it under
        // CartesianY only if it is not already there.
        yCurveValueDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(axisSystem, yAxisMode, yCurveValueDimension,
            subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);

        axisSystem.AddAxisIfNotExist(AxisId.CartesianY, yCurveValueDimension.ValueAxis);
        axisSystem.AddCurve(curve);
    }

    void AddCurveToShaftCenterline(IShaftCenterlineSeries series, YAxisMode yAxisMode,
        AxisSystemGroup axisSystemGroup)
    {
        // Only systems already registered for this mode are searched here, for a main-area system
        // that carries this series with its vertical gap. Systems waiting in the current group are
        // not considered.
        var axisSystem = m_shaftCenterlinePlotModel
            .SeparatedAxisSystemElements[yAxisMode]
            .SelectMany(e => e.AxisSystems)
            .OfType<Cartesian2DAxisSystem>()
            .FirstOrDefault(a =>
                a.SubAreaComponentType == SubAreaComponentType.ShaftCenterlineMain &&
                a.HasAxisSystemDataDescriptor(series.Id, new[] { SeriesDimensionType.VerticalGap }));

        if (axisSystem == null)
        {
            axisSystem = new Cartesian2DAxisSystem(m_shaftCenterlinePlotModel, SeriesDimensionType.VerticalGap,
                SubAreaComponentType.ShaftCenterlineMain);

            axisSystemGroup.AddAxisSystemIfNotExist(axisSystem);
        }

        var curve = axisSystem.CreateCurve(series, SeriesDimensionType.HorizontalGap,
            SeriesDimensionType.VerticalGap,
            m_shaftCenterlinePlotModel.SupportsBaseline ? m_shaftCenterlinePlotModel.BaselineMode : BaselineMode.Off,
            false);

        var xCurveValueDimension = (CurveValueDimension) curve[SeriesDimensionType.HorizontalGap];

        xCurveValueDimension.ValueAxis = GetXAxis(axisSystem, yAxisMode, xCurveValueDimension,
            SubAreaComponentType.ShaftCenterlineMain);

        axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xCurveValueDimension.ValueAxis);

        var yCurveValueDimension = (CurveValueDimension) curve[SeriesDimensionType.VerticalGap];

        yCurveValueDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(axisSystem, yAxisMode,
            yCurveValueDimension, SubAreaComponentType.ShaftCenterlineMain, AxisId.CartesianY, AxisType.ValueAxis);

        axisSystem.AddAxisIfNotExist(AxisId.CartesianY, yCurveValueDimension.ValueAxis);
        axisSystem.AddCurve(curve);
    }

    Cartesian2DAxisSystem GetOrCreateAxisSystem(IDataSeries series, YAxisMode yAxisMode,
        SubAreaComponentType subAreaComponentType, AxisSystemGroup axisSystemGroup)
    {
        // The lookup always uses the combined gap sub area, whatever subAreaComponentType is
        // passed. That parameter is used only to pick the X axis when a new system is created.
        var axisSystem =
            GetAxisSystem(series.Id, yAxisMode, SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap,
                axisSystemGroup);

        // Check if other series of the same channel already are in the calculated plot and xAxisSystem already exists.
        if (axisSystem == null)
        {
            // The first paired series that already owns a trend system wins, and the remaining
            // pairs are not checked.
            foreach (var pairedSeries in _cartesian2DPlotModel.GetPairedSeries(series))
            {
                axisSystem = GetAxisSystem(pairedSeries.Id, yAxisMode,
                    SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap, axisSystemGroup);

                if (axisSystem != null)
                {
                    break;
                }
            }
        }

        if (axisSystem == null)
        {
            // A new trend system is typed by Amplitude and gets an X axis from the model's X
            // dimension before it joins the group.
            axisSystem = new Cartesian2DAxisSystem(m_shaftCenterlinePlotModel, SeriesDimensionType.Amplitude,
                SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap);

            var xAxis = GetXAxis(yAxisMode, m_shaftCenterlinePlotModel.XDimensionType, subAreaComponentType);
            axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);

            axisSystemGroup.AddAxisSystemIfNotExist(axisSystem);
        }

        return axisSystem;
    }

    Cartesian2DAxisSystem GetAxisSystem(Guid seriesId, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType,
        AxisSystemGroup axisSystemGroup)
    {
        // Union merges the registered systems with the group's pending ones, which reach the plot
        // model only after AddSeries registers the group. This lets systems created earlier in the
        // same pass be found as well.
        return _cartesian2DPlotModel
            .SeparatedAxisSystemElements[yAxisMode]
            .SelectMany(e => e.AxisSystems)
            .Union(axisSystemGroup.AxisSystems)
            .OfType<Cartesian2DAxisSystem>()
            .FirstOrDefault(a => a.GetSeriesIds().Contains(seriesId) &&
                                 a.SubAreaComponentType.Equals(subAreaComponentType));
    }
}
