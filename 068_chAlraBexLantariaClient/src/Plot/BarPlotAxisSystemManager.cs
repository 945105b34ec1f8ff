/*
 * Keeps the bar plot's measurements and Cartesian2DAxisSystem instances in step with series being
 * added and removed, separately for the Single, GroupedByPhysicalQuantity and OnePerCurve modes.
 * Each series event updates those modes one after another under the inherited write lock. Adding
 * builds measurements in the mode's PlotMeasurementsGroup, maps each measurement kind to its
 * dimensions, then finds or creates an axis system per series (falling back to a paired series'
 * system) and adds one SingleData per dimension. Removing finds the separated axis system elements
 * holding a series, unregisters them from the model, removes their x axes and disposes them.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	internal class BarPlotAxisSystemManager : AbstractLiveDataAxisSystemManager
	{
		private readonly BarPlotModel m_barPlotModel;
		/// <summary>
		/// One group per YAxisMode value, filled in the constructor so that the indexer lookups in
		/// the other methods find every mode.
		/// </summary>
		private readonly Dictionary<YAxisMode, PlotMeasurementsGroup> m_plotMeasurementsGroups;

        #region Constructors, Destructors

		public BarPlotAxisSystemManager(BarPlotModel barPlotModel)
		{
			if (barPlotModel == null)
			{
				throw new System.ArgumentNullException(nameof(barPlotModel));
			}

			m_barPlotModel = barPlotModel;
			m_plotMeasurementsGroups = new Dictionary<YAxisMode, PlotMeasurementsGroup>();

			var yAxisModes = System.Enum.GetValues(typeof(YAxisMode));
			foreach (YAxisMode yAxisMode in yAxisModes)
			{
				// The group's constructor flag is true for every mode except OnePerCurve.
				m_plotMeasurementsGroups.Add(yAxisMode, new PlotMeasurementsGroup(yAxisMode != YAxisMode.OnePerCurve));
			}
		}

		#endregion

		#region Public Methods

		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			// Empty input returns before the write lock is taken.
			if (!seriesList.Any())
			{
				return;
			}

			// The write lock covers all three modes, so a reader holding the lock never sees one
			// mode updated and another not.
			Lock.EnterWriteLock();
			try
			{
				AddSeries(seriesList, YAxisMode.Single);
				AddSeries(seriesList, YAxisMode.GroupedByPhysicalQuantity);
				AddSeries(seriesList, YAxisMode.OnePerCurve);
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
		{
			if (!seriesList.Any())
			{
				return;
			}

			Lock.EnterWriteLock();
			try
			{
				RemoveSeries(seriesList, YAxisMode.Single);
				RemoveSeries(seriesList, YAxisMode.GroupedByPhysicalQuantity);
				RemoveSeries(seriesList, YAxisMode.OnePerCurve);
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Empty override: nothing is done before the removal; the work happens in
		/// HandleAllSeriesRemoved.
		/// </summary>
		public override void HandleBeforeAllSeriesRemoved()
		{
		}

		public override void HandleAllSeriesRemoved()
		{
			Lock.EnterWriteLock();
			try
			{
				RemoveAllSeries(YAxisMode.Single);
				RemoveAllSeries(YAxisMode.GroupedByPhysicalQuantity);
				RemoveAllSeries(YAxisMode.OnePerCurve);
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		public override void HandleBeforeDataCursorChanged()
		{
		}

		public override void HandleDataCursorChanged()
		{
		}

		public override void CheckLiveDataValidity()
		{
			// Only the group of the model's current YAxisMode is checked; the other modes'
			// measurements are left as they are.
			m_plotMeasurementsGroups[m_barPlotModel.YAxisMode].Measurements.ForEach(m => m.CheckLiveDataValidity());
		}

		public override void Dispose()
		{
			// Empties each group, then the dictionary; after this any lookup by mode throws
			// KeyNotFoundException.
			if (m_plotMeasurementsGroups != null)
			{
				foreach (var plotMeasurementsGroup in m_plotMeasurementsGroups.Values)
				{
					plotMeasurementsGroup.RemoveAllMeasurements();
				}
				m_plotMeasurementsGroups.Clear();
			}
		}

		#endregion

		#region Private Methods

		private void AddSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
		{
			var pm = m_plotMeasurementsGroups[yAxisMode];
			// The new measurements take the model's current data setting mode, validity timeout,
			// live flag and display time.
			var semeasurements = pm.AddMeasurementsForSeries(
			    seriesList,
			    m_barPlotModel.DataSettingMode,
			    m_barPlotModel.ValidityTimeout,
			    m_barPlotModel.IsLiveData,
			    m_barPlotModel.CurrentDisplayDateTime
			);

			var bardataInfos = new List<BarDataInfo>();
			foreach (var plotMeasurement in semeasurements)
			{
				SingleDataPlotMeasurementDimension[] tablePlotMeasurementDimensions;
				SubAreaComponentType[] subAreaComponentTypes;
				// Each measurement kind maps to parallel arrays of dimensions and sub-area types:
				// scalar gives amplitude, vector amplitude and phase, frequency line amplitude and
				// frequency, phasor all three. Any other kind throws NotSupportedException and the
				// finally block in HandleSeriesAdded releases the lock.
				if (plotMeasurement is ScalarSingleDataPlotMeasurements scalarPlotMeasurement)
				{
					tablePlotMeasurementDimensions = [scalarPlotMeasurement.AmplitudeDimension];
					subAreaComponentTypes = [SubAreaComponentType.SingleDataAmplitude];
				}
				else if (plotMeasurement is VectorSingleDataPlotMeasurements vectorPlotMeasurement)
				{
					tablePlotMeasurementDimensions = [vectorPlotMeasurement.AmplitudeDimension, vectorPlotMeasurement.PhaseDimension];
					subAreaComponentTypes = [SubAreaComponentType.SingleDataAmplitude, SubAreaComponentType.SingleDataPhase];
				}
				else if (plotMeasurement is FrequencyLineSingleDataPlotMeasurements fLinesPlotMeasurement)
				{
					tablePlotMeasurementDimensions = [fLinesPlotMeasurement.AmplitudeDimension, fLinesPlotMeasurement.FrequencyDimension];
					subAreaComponentTypes = [SubAreaComponentType.SingleDataAmplitude, SubAreaComponentType.SingleDataFrequency];
				}
				else if (plotMeasurement is PhasorSingleDataPlotMeasurements phasorPlotMeasurement)
				{
					tablePlotMeasurementDimensions = [phasorPlotMeasurement.AmplitudeDimension, phasorPlotMeasurement.PhaseDimension, phasorPlotMeasurement.FrequencyDimension];
					subAreaComponentTypes = [SubAreaComponentType.SingleDataAmplitude, SubAreaComponentType.SingleDataPhase,
					                         SubAreaComponentType.SingleDataFrequency];
				}
				else
				{
					throw new System.NotSupportedException();
				}
				bardataInfos.Add(new BarDataInfo(plotMeasurement, tablePlotMeasurementDimensions, subAreaComponentTypes));
			}

			// Baseline is forced Off when the model does not support it, whatever BaselineMode is
			// set.
			var baselineMode = m_barPlotModel.SupportsBaseline ? m_barPlotModel.BaselineMode : BaselineMode.Off;
			AddBarData(bardataInfos, yAxisMode, baselineMode, m_barPlotModel.ApplySlowRollCompensation);
		}

		/// <summary>
		/// Add bardata to correct axis system.
		/// Axis systems are generated separately, because thes share the same axis with other systems that are generated together
		/// </summary>
		/// <param name="bardataInfos"></param>
		/// <param name="yAxisMode"></param>
		/// <param name="baselineMode"></param>
		/// <param name="applySlowRollCompensation"></param>
		private void AddBarData(IEnumerable<BarDataInfo> bardataInfos, YAxisMode yAxisMode, BaselineMode baselineMode, bool applySlowRollCompensation)
		{
			// Created axis systems are gathered here and registered with the model in one call
			// after the loop.
			var newAxisSystems = new List<IAxisSystemElement>();

			// Infos without dimensions are skipped; each branch in AddSeries yields at least one.
			foreach (var bardataInfo in bardataInfos.Where(bardataInfo => bardataInfo.PlotMeasurementDimensions.Any()))
			{
				// Searches only the separated axis system elements already registered for this
				// mode.
				var axisSystem = GetAxisSystem(bardataInfo.PlotMeasurement.Series.Id, yAxisMode);
				if (axisSystem == null)
				{
					// the current axis system may be null as this series may not be readable.
					// a paired series may still be readable, and would already have an axis system.
					// the pairing is required in order for this series to be correctly compensated.
					foreach (var pairedSeries in m_barPlotModel.GetPairedSeries(bardataInfo.PlotMeasurement.Series))
					{
						axisSystem = GetAxisSystem(pairedSeries.Id, yAxisMode);
						if (axisSystem != null)
						{
							break;
						}
					}
				}

				// When neither the series nor any paired series has a system, a new one is made
				// with the Amplitude dimension and SingleDataAmplitude component, whatever the
				// measurement kind.
				if (axisSystem == null)
				{
					axisSystem = CreateAxisSystem(SeriesDimensionType.Amplitude, SubAreaComponentType.SingleDataAmplitude);
					newAxisSystems.Add(axisSystem);
				}

				// Position i of the dimensions pairs with position i of the sub-area types; a
				// phasor thus adds three SingleData entries to the same axis system.
				for (int index = 0; index < bardataInfo.PlotMeasurementDimensions.Count; index++)
				{
					AddBarDataToAxisSystem(axisSystem, yAxisMode, bardataInfo.PlotMeasurement,bardataInfo.PlotMeasurementDimensions[index], 
                        bardataInfo.SubAreaComponentTypes[index], baselineMode, applySlowRollCompensation
                    );
				}
			}

			if (newAxisSystems.Any())
			{
				m_barPlotModel.AddSeparatedAxisSystemElements(newAxisSystems.ToArray(), yAxisMode);
			}
		}

		private void AddBarDataToAxisSystem(Cartesian2DAxisSystem axisSystem, YAxisMode yAxisMode, SingleDataPlotMeasurements plotMeasurement, SingleDataPlotMeasurementDimension plotMeasurementDimension,
		                                    SubAreaComponentType subAreaComponentType, BaselineMode baselineMode, bool applySlowRollCompensation)
		{
			int chartPositionIndex;
			// A dimension type without a chart position gets -1.
			if (!m_barPlotModel.TryGetChartPositionIndex(plotMeasurementDimension.SeriesDimension.DimensionType, out chartPositionIndex))
			{
				chartPositionIndex = -1;
			}

			var singleDataDimension = new SingleDataDimension(plotMeasurement, plotMeasurementDimension);
			// The SingleData takes its active state from the axis system and always starts at
			// display index 0.
			var singleData = new SingleData(plotMeasurement, axisSystem, singleDataDimension, baselineMode, applySlowRollCompensation, axisSystem.Active)
			{
				DisplayIndex = 0,
				ChartPositionIndex = chartPositionIndex
			};

			// The value axis comes from GetValueAxis and is attached under CartesianY through
			// AddAxisIfNotExist before the SingleData is added.
			singleDataDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, singleDataDimension, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);
			axisSystem.AddAxisIfNotExist(AxisId.CartesianY, singleDataDimension.ValueAxis);

			axisSystem.AddSingleData(singleData, true);
		}

        /// <summary>
        /// This deletes series from separated axisSystem depending on yAxisMode (single trace, group..) and attached data to specific plotMeasurement. 
        /// This guarantees clearing of image after user actions (e.g. sensor deletion)
        /// </summary>
        /// <param name="seriesList"></param>
        /// <param name="yAxisMode"></param>
		private void RemoveSeries(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
		{
            // A copy of the model's elements for this mode, so the model's own collection is not
            // enumerated while matching.
            var axisSystems = m_barPlotModel.SeparatedAxisSystemElements[yAxisMode].ToList();

			var axisSystemElementsToRemove = new List<IAxisSystemElement>();

			// Only ISeries1Index entries are matched; an element is picked when any of its
			// Cartesian2D systems holds a SingleData whose Series is that series.
			foreach (var singleSeries in seriesList.OfType<ISeries1Index>())
			{
				var removedSeries = singleSeries;

				axisSystemElementsToRemove.AddRange(
					axisSystems.Where(e => 
                        e.AxisSystems
							.OfType<Cartesian2DAxisSystem>()
							.SelectMany(a => a.SingleDataList)
							.Select(b => b.Series)
							.Contains(removedSeries)
					)
				);

				// Runs once per matched series, each time with the whole seriesList; when no entry
				// is ISeries1Index, no measurements are removed.
				m_plotMeasurementsGroups[yAxisMode].RemoveMeasurementsForSeries(seriesList);
			}
            
			// When no element holds any of the series, the model is left unchanged.
			if (!axisSystemElementsToRemove.Any())
			{
				return;
			}

			// Order: unregister from the model, remove the x axes, then dispose each element.
			m_barPlotModel.RemoveSeparatedAxisSystemElements(axisSystemElementsToRemove, yAxisMode);

			axisSystemElementsToRemove.ForEach(RemoveXAxis);

			axisSystemElementsToRemove.ForEach(e => e.Dispose());
		}

		private void RemoveAllSeries(YAxisMode yAxisMode)
		{
            // Measurements of this mode are dropped before the model's separated elements for it
            // are removed.
            var axisSystems = m_barPlotModel.SeparatedAxisSystemElements[yAxisMode].ToList();

			// The x axes are removed through the copied list before the model drops the elements.
			axisSystems.ForEach(RemoveXAxis);

			axisSystems.Clear();

			m_plotMeasurementsGroups[yAxisMode].RemoveAllMeasurements();

			m_barPlotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);
		}

		private void RemoveXAxis(IAxisSystemElement axisSystemElement)
		{
			// Each Cartesian2D system's XAxis is cast to ValueAxis; Cast throws
			// InvalidCastException if an x axis is of another type.
			axisSystemElement.AxisSystems.OfType<Cartesian2DAxisSystem>().Select(a => a.XAxis).Cast<ValueAxis>().ForEach(m_barPlotModel.RemoveXAxis);
		}

		private Cartesian2DAxisSystem CreateAxisSystem(SeriesDimensionType yDimensionType, SubAreaComponentType subAreaComponentType)
		{
			// Takes its x axis from the model's GetNewXAxis and attaches it under CartesianX
			// before the system is returned.
			var axisSystem = new Cartesian2DAxisSystem(m_barPlotModel, yDimensionType, subAreaComponentType);

			var xAxis = m_barPlotModel.GetNewXAxis();
			axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);

			return axisSystem;
		}

		private Cartesian2DAxisSystem GetAxisSystem(System.Guid seriesId, YAxisMode yAxisMode)
		{
			// Returns the first system whose series ids contain the id, or null when none matches.
			return
				m_barPlotModel.SeparatedAxisSystemElements[yAxisMode].SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>()
				              .FirstOrDefault(a => a.GetSeriesIds().Contains(seriesId));
		}

		#endregion

		#region Classes, enum

		/// <summary>
		/// Holds one measurement with parallel lists; AddBarData reads SubAreaComponentTypes at
		/// each index of PlotMeasurementDimensions, so both must be the same length.
		/// </summary>
		private class BarDataInfo
		{
			public BarDataInfo(SingleDataPlotMeasurements plotMeasurement, IList<SingleDataPlotMeasurementDimension> tablePlotMeasurementDimensions, IList<SubAreaComponentType> subAreaComponentTypes)
			{
				if (plotMeasurement == null)
				{
					throw new System.ArgumentNullException(nameof(plotMeasurement));
				}

				if (tablePlotMeasurementDimensions == null)
				{
					throw new System.ArgumentNullException(nameof(tablePlotMeasurementDimensions));
				}

				if (subAreaComponentTypes == null)
				{
					throw new System.ArgumentNullException(nameof(subAreaComponentTypes));
				}

				PlotMeasurement = plotMeasurement;
				PlotMeasurementDimensions = tablePlotMeasurementDimensions;
				SubAreaComponentTypes = subAreaComponentTypes;
			}

			public SingleDataPlotMeasurements PlotMeasurement { get; private set; }
			public IList<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions { get; private set; }
			public IList<SubAreaComponentType> SubAreaComponentTypes { get; private set; }
		}

        #endregion
    }
}
