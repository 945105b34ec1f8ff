/*
 * Exposes a rotor data series for plotting: gap statistics and rotor shape values read from the
 * current data item, plus index navigation along the pole dimension. Every statistic is read under
 * the series read lock, and NaN (0 for pole numbers) is returned when there is no data.
 * Pole-dimension index queries are answered here using checked limits and a pole order derived
 * from rotation and numbering direction. Queries for any other dimension go to the base class. The
 * dimension extractors registered in InitializeSeriesDimensions back the step-range lookup.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
	using DataHandling.DataSet;
	using ch.AlraBex.Lantaria.Client.Series;


	public sealed class HydroRotorDataSeries : RotorDataSeries, IHydroRotorDataSeries, IHydroSeries
	{
		/// <summary>
		/// Null when there is no data item or it is not a hydro rotor item, so callers check
		/// HasData before dereferencing it.
		/// </summary>
		private Data.Hydro.IHydroRotorDataItem HydroRotorDataItem
		{
			get
			{
				return DataItem as Data.Hydro.IHydroRotorDataItem;
			}
		}

		/// <summary>
		/// True only when the item's configuration parent is a flux probe; a null item or
		/// configuration along the chain yields false instead of throwing.
		/// </summary>
		private bool IsFlux
		{
			get
			{
				var hydroRotorDataItem = HydroRotorDataItem;

				return hydroRotorDataItem?.Configuration?.Parent is Lantaria.Configuration.Hydro.IHydroFluxProbe;
			}
		}
		#region IRotorDataSeries

		public override SeriesDimensionType BaseDimensionType => SeriesDimensionType.Pole;


		public float MinimumGapValue
		{
			get
			{
				// The read lock keeps the HasData check and the item read together, so data cannot
				// be swapped between them.
				Lock.EnterReadLock();
				try
				{
					return HasData ? HydroRotorDataItem.MinimumGapValue : float.NaN;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public int MinimumGapValuePoleNumber
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					// Zero stands for "no pole" when there is no data, since a pole number has no
					// NaN.
					return HasData ? HydroRotorDataItem.MinimumGapValuePoleNumber : 0;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public float MinimumGapValueAngle
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return HasData ? HydroRotorDataItem.MinimumGapValueAngle : float.NaN;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public float MaximumGapValue
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return HasData ? HydroRotorDataItem.MaximumGapValue : float.NaN;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public int MaximumGapValuePoleNumber
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return HasData ? HydroRotorDataItem.MaximumGapValuePoleNumber : 0;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public float MaximumGapValueAngle
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return HasData ? HydroRotorDataItem.MaximumGapValueAngle : float.NaN;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public float AverageGapValue
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return HasData ? HydroRotorDataItem.AverageGapValue : float.NaN;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}
		public float RoundnessValue
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					// Flux-probe series report NaN here even when data exists; roundness,
					// eccentricity and ellipticity are given only for non-flux sources.
					return HasData && !IsFlux ? HydroRotorDataItem.RotorRoundnessValue : float.NaN;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public Common.Configuration.Items.Data.LantariaPolarValue Eccentricity
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					// Both polar components are NaN for no data or flux, so consumers can test
					// either one.
					return HasData && !IsFlux ? HydroRotorDataItem.RotorEccentricity : new Common.Configuration.Items.Data.LantariaPolarValue(float.NaN, float.NaN);
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public Common.Configuration.Items.Data.LantariaPolarValue Ellipticity
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return HasData && !IsFlux ? HydroRotorDataItem.RotorEllipticity : new Common.Configuration.Items.Data.LantariaPolarValue(float.NaN, float.NaN);
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		#endregion


		public HydroRotorDataSeries(Lantaria.Configuration.Hydro.HydroRotorDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemsCollection, IAnalysisParameterManager analysisParameterManager, StateItemCollection machineUnitStateItemCollection, DataSettingMode dataSettingMode, DateTime? specificValueTimestamp = default)
			: base(dataEntity, identifier, dataProvider, dataItemsCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
		{
		}


		public override StepValueRange<T>[] GetStepValueRanges<T>(ISeriesDimension dimension)
		{
			// Empty rather than an exception when nothing is loaded or the dimension is
			// unsupported; only a supported dimension without a step extractor throws.
			if (DataItem is null)
			{
				return [];
			}

			if (!IsDimensionSupported(dimension.DimensionType))
			{
				return [];
			}

			// The extractor is looked up by dimension type and must also implement the step
			// interface to provide ranges.
			if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out var s) && s is IStepSeriesSeriesDimensionExtractor ss)
			{
				return ss.GetStepValueRanges<T>();
			}

			throw new NotSupportedException("GetRelatedSeriesMarkerRange not supported for dimension " + dimension.DimensionType.Name);
		}

		/// <summary>
		/// This series has no waveform X shift, so both outputs are zero for every dimension and
		/// unit.
		/// </summary>
		public override float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset)
		{
			synchronizationIndexOffset = 0;
			return 0;
		}

		public override float GetValueOffset(ch.AlraBex.Lantaria.Client.Series.ISeriesDimensionFloat dimension)
		{
			if (dimension.DimensionType.Equals(SeriesDimensionType.Duration) ||
				dimension.DimensionType.Equals(SeriesDimensionType.Revolutions))
			{
				// Because GetWaveformXOffset always returns 0 in this sealed class, every
				// dimension ends up with offset 0.
				return GetWaveformXOffset(dimension.DimensionType, dimension.Unit, out _);
			}

			return 0;
		}

		public override bool IsIndexInRange(double index, double lowerIndexLimit, double upperIndexLimit)
		{
			// When the upper limit is the last point, the accepted range is widened by one on each
			// side. Example: PointCount 10, limits 2..9 accepts 1 ≤ index ≤ 10.
			if (upperIndexLimit.Equals(PointCount - 1))
			{
				return index >= lowerIndexLimit - 1 && index <= PointCount;
			}
			else if (PointCount == 0)
			{
				return false;
			}

			return base.IsIndexInRange(index, lowerIndexLimit, upperIndexLimit);
		}

		public override bool IsIndexAtBeginning(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
		{
			// Only the pole dimension uses the pole helpers; every other dimension keeps the base
			// behaviour.
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.IsIndexAtBeginning(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
			}
			// Invalid limits give false before the pole check runs.
			return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.IsPoleIndexAtBeginning(index, lowerIndexLimit, upperIndexLimit);
		}


		public override bool IsIndexAtEnd(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
		{
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.IsIndexAtEnd(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
			}
			return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.IsPoleIndexAtEnd(index, lowerIndexLimit, upperIndexLimit);
		}


		public override bool TryGetBeginningIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double beginningIndex)
		{
			// The out value is preset to -1 so it is defined when validation fails and the pole
			// helper is skipped.
			beginningIndex = -1;
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.TryGetBeginningIndex(seriesDimensionType, lowerIndexLimit, upperIndexLimit, out beginningIndex);
			}
			return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetBeginningPoleIndex(lowerIndexLimit, upperIndexLimit, out beginningIndex);
		}


		public override bool TryGetEndIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double endIndex)
		{
			endIndex = -1;
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.TryGetEndIndex(seriesDimensionType, lowerIndexLimit, upperIndexLimit, out endIndex);
			}
			return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetEndPoleIndex(lowerIndexLimit, upperIndexLimit, out endIndex);
		}


		public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex)
		{
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.TryGetNextIndex(seriesDimensionType, currentIndex, out nextIndex);
			}
			// The pole order is increasing or decreasing depending on rotation direction combined
			// with the entity's numbering direction. This overload searches the whole series, from
			// 0 to PointCount - 1.
			return this.TryGetNextPoleIndex(Lantaria.Configuration.Hydro.HydroMath.ArePolesValuesIncreasing(this.SeriesConfiguration.RotationDirection, DataEntity.NumerotationDirection), currentIndex, 0, PointCount - 1, out nextIndex);
		}


		public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex)
		{
			// The out value is set to -1 first, so a caller sees -1 when the limits are rejected.
			nextIndex = -1;
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.TryGetNextIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);
			}
			// Same search as the unbounded overload, but confined to the caller's limits after
			// they pass validation.
			return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetNextPoleIndex(Lantaria.Configuration.Hydro.HydroMath.ArePolesValuesIncreasing(this.SeriesConfiguration.RotationDirection, DataEntity.NumerotationDirection), currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);
		}


		public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex)
		{
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.TryGetPreviousIndex(seriesDimensionType, currentIndex, out previousIndex);
			}
			// Backward counterpart of TryGetNextIndex over all points; a series with no points
			// gives an upper limit of -1.
			return this.TryGetPreviousPoleIndex(Lantaria.Configuration.Hydro.HydroMath.ArePolesValuesIncreasing(this.SeriesConfiguration.RotationDirection, DataEntity.NumerotationDirection), currentIndex, 0, PointCount - 1, out previousIndex);
		}

		public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex)
		{
			previousIndex = -1;
			if (!seriesDimensionType.Equals(SeriesDimensionType.Pole))
			{
				return base.TryGetPreviousIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
			}
			return ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && this.TryGetPreviousPoleIndex(Lantaria.Configuration.Hydro.HydroMath.ArePolesValuesIncreasing(this.SeriesConfiguration.RotationDirection, DataEntity.NumerotationDirection), currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
		}

		protected override void InitializeSeriesDimensions()
		{
			// The base dimensions are set up first, then this series adds its own extractors.
			base.InitializeSeriesDimensions();

			var durationSeriesDimensionExtractor = new RotorDataDurationSeriesDimensionExtractor(this, DataEntity);
			var revolutionsSeriesDimensionExtractor = new RotorDataRevoloutionsSeriesDimensionExtractor(this, DataEntity);
			var markerSeriesDimensionExtractor = new HydroRotorDataPoleSeriesDimensionExtractor(this, DataEntity);
			// The angle extractor also takes the entity's pole count, which is needed to relate
			// pole positions to angles.
			var angleSeriesDimensionExtractor = new RotorDataAngleSeriesDimensionExtractor(this, DataEntity.PoleCount, DataEntity);
			var speedSeriesDimensionExtractor = new DynamicSpeedSeriesDimensionExtractor(this, DataEntity);

			// Unlike the others, the point-index extractor depends only on the series and not on
			// the entity.
			var pointIndexSeriesDimensionExtractor = new DynamicPointSeriesDimensionExtractor(this);

			// The extractors registered here are the ones GetStepValueRanges looks up by dimension
			// type.
			AddSeriesDimensionExtractor(durationSeriesDimensionExtractor);
			AddSeriesDimensionExtractor(revolutionsSeriesDimensionExtractor);
			AddSeriesDimensionExtractor(markerSeriesDimensionExtractor);
			AddSeriesDimensionExtractor(angleSeriesDimensionExtractor);
			AddSeriesDimensionExtractor(speedSeriesDimensionExtractor);
			AddSeriesDimensionExtractor(pointIndexSeriesDimensionExtractor);
		}

		protected override WaveformSeriesConfiguration CreateSeriesConfiguration(Common.Configuration.DataEntities.IRotorDataEntity dataEntity)
		{
			// The as-cast passes null to the configuration when the entity is not a hydro rotor
			// entity.
			return new HydroRotorDataSeriesConfiguration(dataEntity as Lantaria.Configuration.Hydro.HydroRotorDataEntity);
		}
	}
}
