/*
 * Builds and maintains the axis systems of a shaft centerline plot, using the Single Y-axis mode
 * throughout. Each shaft centerline series goes into an axis-system group that already holds a
 * compatible series or has an empty axis system, or else into a new group. Inside that group the
 * series gets two trend curves (horizontal and vertical gap over the plot's X dimension) that
 * share one trend axis system, plus one main-chart curve plotting vertical against horizontal gap.
 * Groups created during a call are registered with the model together afterwards, the overlaid
 * layout is then checked, and removal is passed to a base class helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class ShaftCenterlineAxisSystemManager : OneAxisCoupleAxisSystemManagerBase
    {
        private readonly ShaftCenterlinePlotModel m_shaftCenterlinePlotModel;

        public ShaftCenterlineAxisSystemManager(ShaftCenterlinePlotModel shaftCenterlinePlotModel) : base(shaftCenterlinePlotModel)
        {
            if (shaftCenterlinePlotModel == null)
            {
                throw new ArgumentNullException(nameof(shaftCenterlinePlotModel));
            }

            m_shaftCenterlinePlotModel = shaftCenterlinePlotModel;
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Only IShaftCenterlineSeries items are added.
            AddSeries(seriesList.OfType<IShaftCenterlineSeries>());
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            HandleSeriesRemoved(m_shaftCenterlinePlotModel, seriesList, YAxisMode.Single);
        }

        public override void Dispose()
        {
        }

        private void AddSeries(IEnumerable<IShaftCenterlineSeries> seriesList)
        {
            // Groups created during this call are tracked so that later series in the same batch
            // can join them before they are registered with the model.
            List<AxisSystemGroup> newlyCreatedAxisSystemGroups = new List<AxisSystemGroup>();
            foreach (IShaftCenterlineSeries shaftCenterlineSeries in seriesList)
            {
                var shaftCenterlineAxisSystemGroup = GetAxisSystemGroup(YAxisMode.Single, shaftCenterlineSeries, newlyCreatedAxisSystemGroups);
                bool isNewlyCreated = false;
                if (shaftCenterlineAxisSystemGroup == null)
                {
                    shaftCenterlineAxisSystemGroup = new AxisSystemGroup(m_shaftCenterlinePlotModel);
                    isNewlyCreated = true;
                }

                // The trend curves are added before the main chart curve. When the group has no
                // trend axis system yet, the first trend call creates it and puts it in the group,
                // so the second call finds and shares it.
                AddSeriesToTrendCharts(shaftCenterlineSeries, YAxisMode.Single, SeriesDimensionType.HorizontalGap,
                    SubAreaComponentType.ShaftCenterlineHorizontalGap, shaftCenterlineAxisSystemGroup);
                AddSeriesToTrendCharts(shaftCenterlineSeries, YAxisMode.Single, SeriesDimensionType.VerticalGap,
                    SubAreaComponentType.ShaftCenterlineVerticalGap, shaftCenterlineAxisSystemGroup);

                AddSeriesToShaftCenterlineChart(shaftCenterlineSeries, YAxisMode.Single, SubAreaComponentType.ShaftCenterlineMain,
                    shaftCenterlineAxisSystemGroup);

                if (isNewlyCreated)
                {
                    newlyCreatedAxisSystemGroups.Add(shaftCenterlineAxisSystemGroup);
                }
            }

            // Only groups new in this call are registered. For example, with two compatible series
            // in one call, the first creates a group and adds it to the list, and the second finds
            // it through the list, so one group is registered.
            if (newlyCreatedAxisSystemGroups.Any())
            {
                m_shaftCenterlinePlotModel.AddOverlaidAxisSystemElements(newlyCreatedAxisSystemGroups.ToArray(), YAxisMode.Single);
            }

            // Runs on every call, including when all series went into existing groups.
            m_shaftCenterlinePlotModel.CheckOverlaidLayout(YAxisMode.Single);
        }

        private void AddSeriesToShaftCenterlineChart(IShaftCenterlineSeries series, YAxisMode yAxisMode,
          SubAreaComponentType subAreaComponentType, AxisSystemGroup axisSystemGroup)
        {
            var shaftCenterlineAxisSystem = GetShaftCenterlineAxisSystem(series.ShaftCenterlineSeriesConfiguration, axisSystemGroup, yAxisMode);
            var curve = shaftCenterlineAxisSystem.CreateCurve(series, SeriesDimensionType.HorizontalGap,
                SeriesDimensionType.VerticalGap,
                m_shaftCenterlinePlotModel.SupportsBaseline ? m_shaftCenterlinePlotModel.BaselineMode : BaselineMode.Off, false, null);

            var curveValueDimension = (CurveValueDimension)curve[SeriesDimensionType.VerticalGap];
            curveValueDimension.ValueAxis = GetValueAxis(shaftCenterlineAxisSystem, yAxisMode, curveValueDimension, subAreaComponentType,
                AxisId.CartesianY, AxisType.ValueAxis);
            shaftCenterlineAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveValueDimension.ValueAxis);
            shaftCenterlineAxisSystem.AddCurve(curve);
            // A newly built main axis system joins the group only here, after its curve has been
            // added.
            axisSystemGroup.AddAxisSystemIfNotExist(shaftCenterlineAxisSystem);
        }

        private void AddSeriesToTrendCharts(IShaftCenterlineSeries series, YAxisMode yAxisMode, SeriesDimensionType ySeriesDimensionType,
          SubAreaComponentType subAreaComponentType, AxisSystemGroup axisSystemGroup)
        {
            var trendAxisSystem = GetTrendAxisSystem(axisSystemGroup, yAxisMode, subAreaComponentType);
            var curve = trendAxisSystem.CreateCurve(
                series, m_shaftCenterlinePlotModel.XDimensionType,
                ySeriesDimensionType,
                m_shaftCenterlinePlotModel.SupportsBaseline ? m_shaftCenterlinePlotModel.BaselineMode : BaselineMode.Off, false, null);
            // Horizontal gap curves go to chart position 0 and vertical gap curves to position 1
            // within the shared trend axis system.
            curve.ChartPositionIndex = subAreaComponentType == SubAreaComponentType.ShaftCenterlineVerticalGap ? 1 : 0;

            var curveValueDimension = (CurveValueDimension)curve[ySeriesDimensionType];
            curveValueDimension.ValueAxis = GetValueAxis(trendAxisSystem, yAxisMode, curveValueDimension, subAreaComponentType,
                AxisId.CartesianY, AxisType.ValueAxis);
            trendAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveValueDimension.ValueAxis);
            trendAxisSystem.AddCurve(curve);

            if (!axisSystemGroup.ContainsAxisSystem(trendAxisSystem))
            {
                axisSystemGroup.AddAxisSystemIfNotExist(trendAxisSystem);
            }
        }

        private AxisSystemGroup GetAxisSystemGroup(YAxisMode axisMode, IShaftCenterlineSeries shaftCenterlineSeries, IEnumerable<AxisSystemGroup> axisSystemGroups)
        {
            // Searches the model's overlaid groups for this mode first, then the groups created
            // earlier in the current batch. A group is chosen as soon as one of its axis systems
            // has no curves or shows a series whose configuration is compatible with the new one.
            foreach (var axisSystemGroup in m_shaftCenterlinePlotModel.OverlaidAxisSystemElements[axisMode].OfType<AxisSystemGroup>().Concat(axisSystemGroups))
            {
                foreach (var axisSystem in axisSystemGroup.AxisSystems)
                {
                    if (!axisSystem.Curves.Any())
                    {
                        return axisSystemGroup;
                    }

                    foreach (var shaftCenterlineCurve in axisSystem.Curves.Select(c => c.Series).OfType<IShaftCenterlineSeries>())
                    {
                        if (shaftCenterlineCurve.ShaftCenterlineSeriesConfiguration.IsCompatibleWith(
                           shaftCenterlineSeries.ShaftCenterlineSeriesConfiguration))
                        {
                            return axisSystemGroup;
                        }
                    }
                }
            }

            // Null tells the caller to create a new group.
            return null;
        }

        private Cartesian2DAxisSystem GetTrendAxisSystem(AxisSystemGroup axisSystemGroup, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType)
        {
            // Only one trend axis system per group is looked for, identified by the
            // VerticalAndHorizontalGap sub-area.
            Cartesian2DAxisSystem axisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().FirstOrDefault(
                a => a.SubAreaComponentType == SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap);

            if (axisSystem == null)
            {
                // A new trend system uses Amplitude as its Y dimension and gets an X axis for the
                // model's X dimension. The subAreaComponentType parameter is used only for that X
                // axis, so with the call order in AddSeries it is the horizontal gap one.
                axisSystem = new Cartesian2DAxisSystem(m_shaftCenterlinePlotModel, SeriesDimensionType.Amplitude,
                    SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap);

                var trendXAxis = GetXAxis(yAxisMode, m_shaftCenterlinePlotModel.XDimensionType, subAreaComponentType);
                axisSystem.AddAxisIfNotExist(AxisId.CartesianX, trendXAxis);
            }

            return axisSystem;
        }

        private Cartesian2DAxisSystem GetShaftCenterlineAxisSystem(ShaftCenterlineSeriesConfiguration seriesConfiguration,
          AxisSystemGroup axisSystemGroup, YAxisMode yAxisMode)
        {
            // Candidates are main-chart systems with VerticalGap on Y. An empty one or one holding
            // a compatible series is reused; otherwise a new system with a HorizontalGap X axis is
            // built but not yet added to the group.
            foreach (var axisSystem in
               axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>()
                  .Where(
                     a => a.YDimensionType.Equals(SeriesDimensionType.VerticalGap) && a.SubAreaComponentType == SubAreaComponentType.ShaftCenterlineMain))
            {
                if (!axisSystem.Curves.Any())
                {
                    return axisSystem;
                }

                foreach (var shaftCenterlineCurve in axisSystem.Curves.Select(c => c.Series).OfType<IShaftCenterlineSeries>())
                {
                    if (shaftCenterlineCurve.ShaftCenterlineSeriesConfiguration.IsCompatibleWith(seriesConfiguration))
                    {
                        return axisSystem;
                    }
                }
            }

            var newAxisSystem = new Cartesian2DAxisSystem(m_shaftCenterlinePlotModel, SeriesDimensionType.VerticalGap, SubAreaComponentType.ShaftCenterlineMain);
            var xAxis = GetXAxis(yAxisMode, SeriesDimensionType.HorizontalGap, SubAreaComponentType.ShaftCenterlineMain);
            newAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
            return newAxisSystem;
        }
    }
}
