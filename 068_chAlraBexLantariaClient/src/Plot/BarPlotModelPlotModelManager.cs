/*
 * Manages axis systems for a bar plot. Series of one y-axis mode are overlaid in a Cartesian 2D
 * axis system, created on first use together with its X value axis. Each measurement dimension of
 * an added series becomes single data on it. Removing some or all series first hands the affected
 * X value axes back to the bar plot model before the base class removes the rest. A series'
 * visible rank is copied to the display index of its data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class BarPlotModelPlotModelManager : AbstractSingleDataPlotOverlaidAxisSystemManager
{
    readonly BarPlotModel m_barPlotModel;
    public BarPlotModelPlotModelManager(BarPlotModel barPlotModel) : base(barPlotModel, AxisId.CartesianY)
    {
        m_barPlotModel = barPlotModel;
    }

    protected override SingleDataAxisSystem GetAxisSystem(SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType)
    {
        // Only the first Cartesian2DAxisSystem of the mode is reused, so ySeriesDimensionType and
        // subAreaComponentType matter only when the group is created here.
        Cartesian2DAxisSystem axisSystemGroup = SingleDataPlotModel.OverlaidAxisSystemElements[yAxisMode].SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>().FirstOrDefault();
        if (axisSystemGroup == null)
        {
            axisSystemGroup = new Cartesian2DAxisSystem(SingleDataPlotModel, ySeriesDimensionType, subAreaComponentType);
            var xAxis = GetXAxis(yAxisMode);
            axisSystemGroup.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
            SingleDataPlotModel.AddOverlaidAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
        }

        return axisSystemGroup;
    }

    protected override void RemoveSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
    {
        // Only groups returned by HandleSeriesRemoved whose X axis is a ValueAxis have that axis
        // removed from the bar plot model. The base removal runs afterwards.
        foreach (var axisSystemGroup in AxisSystemHelper.HandleSeriesRemoved(SingleDataPlotModel, seriesList, yAxisMode).Select(e => e.AxisSystems).SelectMany(a => a).OfType<Cartesian2DAxisSystem>().Where(a => a.XAxis is ValueAxis))
        {
            m_barPlotModel.RemoveXAxis((ValueAxis)axisSystemGroup.XAxis);
        }

        base.RemoveSeries(seriesList, yAxisMode);
    }

    protected override void RemoveAllSeries(YAxisMode yAxisMode)
    {
        // Iterates over a copy of the mode's elements taken with ToList before the base removal
        // runs, releasing every X value axis found.
        foreach (var axisSystemGroup in SingleDataPlotModel.OverlaidAxisSystemElements[yAxisMode].ToList().SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>().Where(a => a.XAxis is ValueAxis))
        {
            m_barPlotModel.RemoveXAxis((ValueAxis)axisSystemGroup.XAxis);
        }

        base.RemoveAllSeries(yAxisMode);
    }


    protected override void AddSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
    {
        foreach (var plotMeasurements in PlotMeasurementsGroups[yAxisMode].AddMeasurementsForSeries(seriesList, SingleDataPlotModel.DataSettingMode, SingleDataPlotModel.ValidityTimeout, SingleDataPlotModel.IsLiveData, SingleDataPlotModel.CurrentDisplayDateTime))
        {
            if (plotMeasurements is ScalarSingleDataPlotMeasurements scalarMeasurements)
            {
                AddSingleData(plotMeasurements, scalarMeasurements.AmplitudeDimension, yAxisMode);
            }
            else if (plotMeasurements is VectorSingleDataPlotMeasurements vectorMeasurements)
            {
                AddSingleData(plotMeasurements, vectorMeasurements.AmplitudeDimension, yAxisMode);
                AddSingleData(plotMeasurements, vectorMeasurements.PhaseDimension, yAxisMode);
            }
            else if (plotMeasurements is PhasorSingleDataPlotMeasurements phasorMeasurements)
            {
                AddSingleData(plotMeasurements, phasorMeasurements.AmplitudeDimension, yAxisMode);
                AddSingleData(plotMeasurements, phasorMeasurements.PhaseDimension, yAxisMode);
                AddSingleData(plotMeasurements, phasorMeasurements.FrequencyDimension, yAxisMode);
            }
            else if (plotMeasurements is FrequencyLineSingleDataPlotMeasurements frequencyLineMeasurements)
            {
                AddSingleData(plotMeasurements, frequencyLineMeasurements.AmplitudeDimension, yAxisMode);
                AddSingleData(plotMeasurements, frequencyLineMeasurements.FrequencyDimension, yAxisMode);
            }
        }

        // Grouping is checked once after the whole batch rather than per series.
        AxisSystemHelper.CheckAxisSystemGrouping(SingleDataPlotModel, yAxisMode);
    }

    protected override void OnSeriesVisibleRankChanged(IDataSeries series, EventArgs args)
    {

        // Series with no recorded single data are ignored. Otherwise every data item takes the
        // series' rank, so rank 2 sets DisplayIndex 2 on all of its items.
        if (!SingleDataListForDataSeries.TryGetValue(series, out var singleDataList))
        {
            return;
        }

        foreach (var data in singleDataList)
        {
            data.DisplayIndex = series.VisibleRank;
        }
    }


    private ValueAxis GetXAxis(YAxisMode yAxisMode)
    {
        // Reuses the first non-null ValueAxis X axis among the mode's Cartesian groups, and asks
        // the bar plot model for a new one only when none is found.
        return SingleDataPlotModel.OverlaidAxisSystemElements[yAxisMode].SelectMany(a => a.AxisSystems).OfType<Cartesian2DAxisSystem>().Select(a => a.XAxis).Where(a => a != null).OfType<ValueAxis>().FirstOrDefault()
                  ??
                  m_barPlotModel.GetNewXAxis();
    }


}
