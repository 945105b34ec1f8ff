using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class ShaftCenterlineSeparatedAxisSystemManager : SeparatedCartesian2DPlotAxisSystemManager
    {
        private readonly ShaftCenterlinePlotModel m_shaftCenterlinePlotModel;

        public ShaftCenterlineSeparatedAxisSystemManager(ShaftCenterlinePlotModel shaftCenterlinePlotModel) : base(shaftCenterlinePlotModel)
        {
            if (shaftCenterlinePlotModel == null)
            {
                throw new ArgumentNullException(nameof(shaftCenterlinePlotModel));
            }

            m_shaftCenterlinePlotModel = shaftCenterlinePlotModel;
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            AddSeries(seriesList.OfType<IShaftCenterlineSeries>(), YAxisMode.Single);
            AddSeries(seriesList.OfType<IShaftCenterlineSeries>(), YAxisMode.GroupedByPhysicalQuantity);
            AddSeries(seriesList.OfType<IShaftCenterlineSeries>(), YAxisMode.OnePerCurve);
        }

        public override void Dispose()
        {
        }

        private void AddSeries(IEnumerable<IShaftCenterlineSeries> seriesList, YAxisMode yAxisMode)
        {
            var axisSystemElementsToAdd = new List<IAxisSystemElement>();
            foreach (var series in seriesList)
            {
                var axisSystemGroup = m_shaftCenterlinePlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>()
                    .SingleOrDefault(asg => asg.AxisSystems.Any(axisSystem => axisSystem.GetSeriesIds().Contains(series.Id)));
                var isNewAxisSystemGroup = false;
                if (axisSystemGroup == null)
                {
                    axisSystemGroup = new AxisSystemGroup(m_shaftCenterlinePlotModel);
                    isNewAxisSystemGroup = true;
                }

                AddSeriesToTrendChart(series, yAxisMode, SeriesDimensionType.HorizontalGap, SubAreaComponentType.ShaftCenterlineHorizontalGap, axisSystemGroup);
                AddSeriesToTrendChart(series, yAxisMode, SeriesDimensionType.VerticalGap, SubAreaComponentType.ShaftCenterlineVerticalGap, axisSystemGroup);
                AddSeriesToShaftCenterlineChart(series, yAxisMode, axisSystemGroup);

                if (isNewAxisSystemGroup && axisSystemGroup.AxisSystems.Any())
                {
                    axisSystemElementsToAdd.Add(axisSystemGroup);
                }
            }

            if (axisSystemElementsToAdd.Any())
            {
                m_shaftCenterlinePlotModel.AddSeparatedAxisSystemElements(axisSystemElementsToAdd.ToArray(), yAxisMode);
            }
        }

        private void AddSeriesToShaftCenterlineChart(IShaftCenterlineSeries series, YAxisMode yAxisMode, AxisSystemGroup axisSystemGroup)
        {
            var axisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>()
                .SingleOrDefault(a => a.SubAreaComponentType == SubAreaComponentType.ShaftCenterlineMain);
            if (axisSystem == null)
            {
                axisSystem = new Cartesian2DAxisSystem(m_shaftCenterlinePlotModel, SeriesDimensionType.VerticalGap, SubAreaComponentType.ShaftCenterlineMain);
                axisSystem.AddAxisIfNotExist(AxisId.CartesianX, GetXAxis(yAxisMode, SeriesDimensionType.HorizontalGap, SubAreaComponentType.ShaftCenterlineMain));
                axisSystemGroup.AddAxisSystemIfNotExist(axisSystem);
            }

            var curve = axisSystem.CreateCurve(series, SeriesDimensionType.HorizontalGap, SeriesDimensionType.VerticalGap,
                m_shaftCenterlinePlotModel.SupportsBaseline ? m_shaftCenterlinePlotModel.BaselineMode : BaselineMode.Off, false, null);

            var curveValueDimension = (CurveValueDimension)curve[SeriesDimensionType.VerticalGap];
            curveValueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, curveValueDimension, SubAreaComponentType.ShaftCenterlineMain,
                AxisId.CartesianY, AxisType.ValueAxis);
            axisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveValueDimension.ValueAxis);
            axisSystem.AddCurve(curve);
        }

        private void AddSeriesToTrendChart(IShaftCenterlineSeries series, YAxisMode yAxisMode, SeriesDimensionType ySeriesDimensionType,
            SubAreaComponentType subAreaComponentType, AxisSystemGroup axisSystemGroup)
        {
            var axisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>()
                .SingleOrDefault(a => a.SubAreaComponentType == SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap);
            if (axisSystem == null)
            {
                axisSystem = new Cartesian2DAxisSystem(m_shaftCenterlinePlotModel, SeriesDimensionType.Amplitude,
                    SubAreaComponentType.ShaftCenterlineVerticalAndHorizontalGap);
                axisSystem.AddAxisIfNotExist(AxisId.CartesianX, GetXAxis(yAxisMode, m_shaftCenterlinePlotModel.XDimensionType, subAreaComponentType));
                axisSystemGroup.AddAxisSystemIfNotExist(axisSystem);
            }

            var curve = axisSystem.CreateCurve(series, m_shaftCenterlinePlotModel.XDimensionType, ySeriesDimensionType,
                m_shaftCenterlinePlotModel.SupportsBaseline ? m_shaftCenterlinePlotModel.BaselineMode : BaselineMode.Off, false, null);
            curve.ChartPositionIndex = subAreaComponentType == SubAreaComponentType.ShaftCenterlineVerticalGap ? 1 : 0;

            var curveValueDimension = (CurveValueDimension)curve[ySeriesDimensionType];
            curveValueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, curveValueDimension, subAreaComponentType,
                AxisId.CartesianY, AxisType.ValueAxis);
            axisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveValueDimension.ValueAxis);
            axisSystem.AddCurve(curve);
        }
    }
}
