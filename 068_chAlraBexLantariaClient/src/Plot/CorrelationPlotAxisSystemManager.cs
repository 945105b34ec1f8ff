/*
 * Keeps a correlation plot's axis systems in step with the series added to it or removed from it,
 * repeating the same work for the Single, GroupedByPhysicalQuantity and OnePerCurve Y-axis modes.
 * For each mode, the first AxisSystemGroup in the model's overlaid elements holds two kinds of
 * Cartesian 2D axis system. A main system plots dual-channel series X against Y. A trend system
 * plots single-channel series against the model's TrendXDimensionType. Adding or removing detaches
 * that group from the model, changes its curves and axes, re-attaches it and then asks the model
 * to check the overlaid layout for that mode.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// This class manages the axis systems of Correlation Plots.
    /// </summary>
    class CorrelationPlotAxisSystemManager : AxisSystemManagerBase
    {
        /// <summary>
        /// Source of the overlaid element lists, the axes and the curve settings read each time a
        /// curve or axis system is built.
        /// </summary>
        private readonly CorrelationPlotModel m_correlationPlotModel;

        public CorrelationPlotAxisSystemManager(CorrelationPlotModel correlationPlotModel)
        {
            m_correlationPlotModel = correlationPlotModel;
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // An empty list changes nothing: no group is created or re-attached, and no layout
            // check runs.
            if (seriesList.Any())
            {
                HandleSeriesAdded(seriesList, YAxisMode.Single);
                HandleSeriesAdded(seriesList, YAxisMode.GroupedByPhysicalQuantity);
                HandleSeriesAdded(seriesList, YAxisMode.OnePerCurve);
            }
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            // There is no empty-list guard here, so even an empty list detaches and re-attaches
            // each mode's group and runs the layout check.
            HandleSeriesRemoved(seriesList, YAxisMode.Single);
            HandleSeriesRemoved(seriesList, YAxisMode.GroupedByPhysicalQuantity);
            HandleSeriesRemoved(seriesList, YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
        }

        public override void HandleAllSeriesRemoved()
        {
            HandleAllSeriesRemoved(YAxisMode.Single);
            HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
            HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeDataCursorChanged()
        {
        }

        public override void HandleDataCursorChanged()
        {
        }

        public override void Dispose()
        {

        }

        /// <summary>
        /// Routes a single-channel series by its subtype; any other SingleChannelCorrelationSeries
        /// subtype throws NotSupportedException.
        /// </summary>
        private void AddSingleChannelCorrelationSeries(SingleChannelCorrelationSeries series, YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup)
        {
            if (series is XChannelCorrelationSeries)
                AddSeriesToTrendCharts(series, yAxisMode, SeriesDimensionType.X, SubAreaComponentType.CorrelationX, axisSystemGroup);
            else if (series is YChannelCorrelationSeries)
                AddSeriesToTrendCharts(series, yAxisMode, SeriesDimensionType.Y, SubAreaComponentType.CorrelationY, axisSystemGroup);
            else
                throw new NotSupportedException();
        }

        private void AddSeriesToTrendCharts(ISeries1Index series, YAxisMode yAxisMode,
            SeriesDimensionType ySeriesDimensionType, SubAreaComponentType subAreaComponentType, AxisSystemGroup axisSystemGroup)
        {
            // X and Y single-channel series share one trend system, because GetTrendAxisSystem
            // returns the first non-main system whichever series created it.
            Cartesian2DAxisSystem trendAxisSystem = GetTrendAxisSystem(axisSystemGroup);
            if (trendAxisSystem == null)
                trendAxisSystem = CreateTrendAxisSystem(axisSystemGroup, subAreaComponentType, yAxisMode);

            Curve curve = trendAxisSystem.CreateCurve(
                series,
                m_correlationPlotModel.TrendXDimensionType,
                ySeriesDimensionType,
                BaselineMode.Off,
                m_correlationPlotModel.ApplySlowRollCompensation,
                null
                );
            // X series are drawn at chart position 0 and Y series at 1, so the shared trend system
            // keeps the two kinds apart.
            curve.ChartPositionIndex = subAreaComponentType == SubAreaComponentType.CorrelationX ? 0 : 1;

            // The cast assumes the curve's dimension for the series' X or Y type is a
            // CurveValueDimension; the Y axis is chosen for that dimension.
            CurveValueDimension yDimension = (CurveValueDimension)curve[ySeriesDimensionType];
            //add additional Cartesian Axis
            yDimension.ValueAxis = GetValueAxis(trendAxisSystem, yAxisMode, yDimension, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);
            trendAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yDimension.ValueAxis);

            // The curve is added only after its Y axis has been assigned and registered.
            trendAxisSystem.AddCurve(curve);
        }

        private void AddSeriesToCorrelationChart(DualChannelCorrelationSeries series, YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup)
        {
            //create / get main Cartesian 2D axis system
            Cartesian2DAxisSystem mainAxisSystem = GetMainAxisSystem(axisSystemGroup);
            if (mainAxisSystem == null)
                mainAxisSystem = CreateMainAxisSystem(axisSystemGroup);

            // The cast requires the series' X dimension to be a SeriesDimensionFloat; its physical
            // quantity is used to pick the X axis.
            SeriesDimensionFloat seriesDimensionX = (SeriesDimensionFloat)series[SeriesDimensionType.X];

            //add additional X-axis
            ValueAxis xAxis = GetValueAxis(mainAxisSystem, yAxisMode, seriesDimensionX.PhysicalQuantity,
                series, SeriesDimensionType.X, SubAreaComponentType.CorrelationMain, AxisId.CartesianX, AxisType.ValueAxis);
            mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);

            // Unlike trend curves, this curve plots the series' own X dimension against its Y
            // dimension instead of using TrendXDimensionType.
            Curve curve = mainAxisSystem.CreateCurve(
                series,
                SeriesDimensionType.X,
                SeriesDimensionType.Y,
                BaselineMode.Off,
                m_correlationPlotModel.ApplySlowRollCompensation,
                null);

            CurveValueDimension yDimension = (CurveValueDimension)curve[SeriesDimensionType.Y];
            //add additional Y-axis
            yDimension.ValueAxis = GetValueAxis(mainAxisSystem, yAxisMode, yDimension, SubAreaComponentType.CorrelationMain, AxisId.CartesianY, AxisType.ValueAxis);
            mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yDimension.ValueAxis);

            mainAxisSystem.AddCurve(curve);
        }

        private static Cartesian2DAxisSystem GetMainAxisSystem(AxisSystemGroup axisSystemGroup)
        {
            // The main system is recognised by a Y dimension type of Y together with the
            // CorrelationMain sub-area.
            return axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().FirstOrDefault(a => a.YDimensionType.Equals(SeriesDimensionType.Y) && a.SubAreaComponentType == SubAreaComponentType.CorrelationMain);
        }

        private Cartesian2DAxisSystem CreateMainAxisSystem(AxisSystemGroup axisSystemGroup)
        {
            Cartesian2DAxisSystem axisSystem = new Cartesian2DAxisSystem(m_correlationPlotModel, SeriesDimensionType.Y, SubAreaComponentType.CorrelationMain);
            axisSystemGroup.AddAxisSystemIfNotExist(axisSystem);
            return axisSystem;
        }

        private static Cartesian2DAxisSystem GetTrendAxisSystem(AxisSystemGroup axisSystemGroup)
        {
            // Any Cartesian system whose sub-area is not CorrelationMain counts as the trend
            // system; CreateTrendAxisSystem always gives it CorrelationXandY.
            return axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().FirstOrDefault(a => a.SubAreaComponentType != SubAreaComponentType.CorrelationMain);
        }

        private Cartesian2DAxisSystem CreateTrendAxisSystem(AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType, YAxisMode yAxisMode)
        {
            // For example, a TrendXDimensionType of Time yields a time axis; any other dimension
            // type yields a value axis.
            AxisType axisType = m_correlationPlotModel.TrendXDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;

            // The system is built with Amplitude as its Y dimension type and CorrelationXandY as
            // its sub-area, while the shared X axis is fetched with the caller's sub-area, so the
            // first series to arrive decides which X axis it gets.
            Cartesian2DAxisSystem axisSystem = new Cartesian2DAxisSystem(m_correlationPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.CorrelationXandY);
            Axis xAxis = m_correlationPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
            axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);

            // The X axis is attached before the system joins the group.
            axisSystemGroup.AddAxisSystemIfNotExist(axisSystem);

            return axisSystem;
        }

        private void HandleSeriesAdded(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
        {
            // Only the first AxisSystemGroup in this mode's overlaid list is used; other elements
            // there are not touched when adding.
            AxisSystemGroup axisSystemGroup =
                m_correlationPlotModel.OverlaidAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().FirstOrDefault();

            // An existing group is taken out of the model while it is modified and added back
            // below; otherwise a new, empty group is created.
            if (axisSystemGroup == null)
                axisSystemGroup = new AxisSystemGroup(m_correlationPlotModel);
            else
                m_correlationPlotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup }, yAxisMode);

            // Series that are not ISeries1Index are skipped silently, while ISeries1Index series
            // of any other kind throw NotSupportedException.
            foreach (ISeries1Index series in seriesList.OfType<ISeries1Index>())
                if (series is DualChannelCorrelationSeries)
                {
                AddSeriesToCorrelationChart((DualChannelCorrelationSeries)series, yAxisMode, axisSystemGroup);
                }
                else if (series is SingleChannelCorrelationSeries)
                AddSingleChannelCorrelationSeries((SingleChannelCorrelationSeries)series, yAxisMode, axisSystemGroup);
                else
                    throw new NotSupportedException();

            m_correlationPlotModel.AddOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup }, yAxisMode);
            m_correlationPlotModel.CheckOverlaidLayout(yAxisMode);
        }

        private void HandleSeriesRemoved(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
        {
            // This snapshot is taken before the group is detached, so the loops below still visit
            // the group after it has left the model's list.
            List<IAxisSystemElement> overlaidAxisSystemList = m_correlationPlotModel.OverlaidAxisSystemElements[yAxisMode].ToList();
            AxisSystemGroup axisSystemGroup =
                m_correlationPlotModel.OverlaidAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().FirstOrDefault();
            // Records that the group was detached and must be re-attached at the end; it is
            // cleared if the group is disposed.
            bool removeAxisSystem = false;

            if (axisSystemGroup != null)
            {
                m_correlationPlotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup }, yAxisMode);
                removeAxisSystem = true;
            }

            foreach (ISeries1Index series in seriesList.OfType<ISeries1Index>())
            {
                foreach (IAxisSystemElement axisSystemElement in overlaidAxisSystemList)
                {
                    // The list copy is needed because RemoveAxisSystem below changes the group's
                    // AxisSystems during this loop.
                    foreach (Cartesian2DAxisSystem cartesian2DAxisSystem in axisSystemElement.AxisSystems.OfType<Cartesian2DAxisSystem>().ToList())
                    {
                        // The curve is matched by object.Equals on its series, and only the first
                        // matching curve in each system is removed.
                        Curve curve = cartesian2DAxisSystem.Curves.FirstOrDefault(c => object.Equals(c.Series, series));
                        if (curve != null)
                        {
                            cartesian2DAxisSystem.RemoveCurve(curve);
                            curve.Dispose();
                            // Drops Y axes with no dimension still bound to this system, which are
                            // the axes left unused by the removed curve; ToArray fixes the set
                            // before the removal starts.
                            cartesian2DAxisSystem.YAxes.Where(a => a.Dimensions.All(d => d.AxisSystemData.AxisSystem != cartesian2DAxisSystem)).ToArray().ForEach(a => cartesian2DAxisSystem.RemoveAxis(AxisId.CartesianY, a));
                        }
                        // This check runs even when no curve matched, so a system that is already
                        // empty is also torn down.
                        if (!cartesian2DAxisSystem.Curves.Any())
                        {
                            // A standalone axis system is removed from the model directly; a
                            // system inside a group is removed from that group instead.
                            if (axisSystemElement is AxisSystem.AxisSystem)
                                m_correlationPlotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystemElement }, yAxisMode);
                            else if (axisSystemElement is AxisSystemGroup)
                            {
                                AxisSystemGroup axisSystemGrp = (AxisSystemGroup)axisSystemElement;
                                axisSystemGrp.RemoveAxisSystem(cartesian2DAxisSystem);
                                // The group itself is removed and disposed only when none of its
                                // remaining systems has any curve left.
                                if (!axisSystemGrp.AxisSystems.SelectMany((a) => a.Curves).Any())
                                {
                                    m_correlationPlotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystemGrp }, yAxisMode);
                                    axisSystemGrp.Dispose();
                                    // Prevents the disposed group from being re-attached below.
                                    removeAxisSystem = false;
                                }
                            }
                            // Every emptied system is disposed, whichever branch removed it.
                            cartesian2DAxisSystem.Dispose();
                        }
                    }
                }
            }
            if (removeAxisSystem == true)
                m_correlationPlotModel.AddOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup }, yAxisMode);

            m_correlationPlotModel.CheckOverlaidLayout(yAxisMode);
        }

        private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
        {
            // Clears every overlaid element for this mode in a single call instead of removing
            // curves one by one.
            m_correlationPlotModel.RemoveAllOverlaidAxisSystemElements(yAxisMode, true);
        }
    }
}
