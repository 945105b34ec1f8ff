/*
 * Manages spider axis systems for single-value plots, one for each series dimension and sub-area
 * within a Y-axis mode. Adding series turns data series into measurements in rank order, wraps
 * them in single datas and regroups axis systems. Removing series detaches and disposes their data
 * and drops axes, axis systems and groups left empty, then defers to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	internal class SingleValueSpiderPlotModel : AbstractSingleDataPlotOverlaidAxisSystemManager
	{
		public SingleValueSpiderPlotModel(SingleDataPlotModel spiderPlotModel)
			: base(spiderPlotModel, AxisId.SpiderValue)
		{
		}

		protected override SingleDataAxisSystem GetAxisSystem(
			SeriesDimensionType seriesDimensionType, YAxisMode yAxisMode,
			SubAreaComponentType subAreaComponentType)
		{
			// Systems inside groups are searched as well as top-level ones, so a system already
			// placed in a group is found again instead of being duplicated.
			var spiderAxisSystem =
				SingleDataPlotModel.OverlaidAxisSystemElements[yAxisMode]
					.SelectMany(e => e.AxisSystems)
					.OfType<SpiderAxisSystem>()
					.FirstOrDefault(
						a =>
						a.DimensionType.Equals(seriesDimensionType) 
						&& a.SubAreaComponentType.Equals(subAreaComponentType));

			if (spiderAxisSystem == null)
			{
				spiderAxisSystem = new SpiderAxisSystem(SingleDataPlotModel, subAreaComponentType, seriesDimensionType);

				SingleDataPlotModel.AddOverlaidAxisSystemElements(new[] { spiderAxisSystem }, yAxisMode);
			}

			return spiderAxisSystem;
		}

		protected override void AddSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
		{
			// Only DataSeries become measurements, ordered by Rank and built with the plot's
			// data-setting mode, validity timeout, live flag and display time.
			var measurementsList =
				PlotMeasurementsGroups[yAxisMode].AddMeasurementsForSeries(
					seriesList.OfType<DataSeries>().OrderBy(s => s.Rank),
					SingleDataPlotModel.DataSettingMode, SingleDataPlotModel.ValidityTimeout,
					SingleDataPlotModel.IsLiveData, SingleDataPlotModel.CurrentDisplayDateTime);

			AddSingleDatas(measurementsList, yAxisMode);

			AxisSystemHelper.CheckAxisSystemGrouping(SingleDataPlotModel, yAxisMode);
		}

		protected override void RemoveAllSeries(YAxisMode yAxisMode)
		{
			RemoveSeries(SingleDataPlotModel.Series, yAxisMode);

			base.RemoveAllSeries(yAxisMode);
		}

		protected override void RemoveSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
		{
			// Snapshots are taken here and for each data list because removing data, systems and
			// groups changes these collections inside the loops.
			var overlaidAxisSystemElements = SingleDataPlotModel.OverlaidAxisSystemElements[yAxisMode].ToList();

			foreach (var removedSeries in seriesList)
			{
				foreach (var overlaidAxisSystemElement in overlaidAxisSystemElements)
				{
					foreach (var spiderAxisSystem in overlaidAxisSystemElement.AxisSystems.OfType<SpiderAxisSystem>())
					{
						foreach (var axisSystemData in
							 spiderAxisSystem.AxisSystemDataList.ToList()
								.Where(d => d.Series != null && Equals(d.Series, removedSeries)))
						{
							var valueDimension = axisSystemData[spiderAxisSystem.DimensionType];

							// Single throws unless exactly one axis of this system holds the
							// data's value dimension.
							var axis =
								spiderAxisSystem.Axes.Single(a => a.Dimensions.Contains((IValueDimension)valueDimension));

							spiderAxisSystem.RemoveAxisSystemData(axisSystemData);

							axisSystemData.Dispose();

							// An axis shared by several datas is kept until no dimension on it
							// belongs to this system any more.
							if (axis.Dimensions.All(d => d.AxisSystemData.AxisSystem != spiderAxisSystem))
							{
								spiderAxisSystem.RemoveAxis(AxisId.SpiderValue, axis);
							}
						}

						// Any spider system in this mode that has no data left is removed,
						// including one the removed series never used.
						if (spiderAxisSystem.AxisSystemDataList.Any())
						{
							continue;
						}

						if (overlaidAxisSystemElement is AxisSystem.AxisSystem)
						{
							SingleDataPlotModel.RemoveOverlaidAxisSystemElements(new[] { spiderAxisSystem }, yAxisMode);
						}
						else if (overlaidAxisSystemElement is AxisSystemGroup)
						{
							var axisSystemGroup = (AxisSystemGroup)overlaidAxisSystemElement;

							axisSystemGroup.RemoveAxisSystem(spiderAxisSystem);

							// An emptied group is removed from the plot and disposed as well.
							if (!axisSystemGroup.AxisSystems.Any())
							{
								SingleDataPlotModel.RemoveOverlaidAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);

								axisSystemGroup.Dispose();
							}
						}

						spiderAxisSystem.Dispose();
					}
				}
			}

			base.RemoveSeries(seriesList, yAxisMode);
		}
	}
}
