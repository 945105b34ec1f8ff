namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
	using System;
	using System.Linq;
	using ch.AlraBex.Lantaria.Client.DataHandling;
	using ch.AlraBex.Lantaria.Client.Series;
	using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
	using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
	using ch.AlraBex.Lantaria.Configuration.Hydro;
	using ch.AlraBex.Lantaria.Data.Hydro;

	/// <summary>
	///  Represents a layer rotor data series
	/// </summary>
	public class HydroLayerRotorDataSeries : RotorDataSeries, IHydroRotorDataSeries
	{
		#region Constructors

		/// <summary>
		///  Initializes a new instance of the <see cref="HydroLayerRotorDataSeries" /> class.
		/// </summary>
		/// <param name="dataEntity"> The data entity. </param>
		/// <param name="identifier"> The series file identifier. </param>
		/// <param name="dataProvider"> The series data provider. </param>
		/// <param name="dataItemsCollection"> The data items collection </param>
		/// <param name="analysisParameterManager"> The analysis parameter manager. </param>
		/// <param name="machineUnitStateItemCollection"> The machine unit state item collection. </param>
		/// <param name="dataSettingMode"> The data setting mode. </param>
		/// <param name="specificValueTimestamp"> The specific value timestamp when <paramref name="dataSettingMode" /> is <see cref="DataSettingMode.SpecificValue" />. </param>
		public HydroLayerRotorDataSeries(IRotorDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemsCollection, IAnalysisParameterManager analysisParameterManager, DataHandling.DataSet.StateItemCollection machineUnitStateItemCollection,
			DataSettingMode dataSettingMode, DateTime? specificValueTimestamp = null)
			: base(dataEntity, identifier, dataProvider, dataItemsCollection, analysisParameterManager, machineUnitStateItemCollection, dataSettingMode, specificValueTimestamp)
		{
		}

		#endregion

		#region IHydroRotorDataSeries Members

		/// <summary>
		///  Gets minimum rotor gap value over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value> The minimum gap value or <see cref="Single.NaN" /> if it is not defined or the system is in the transition state. The units are <see cref="Unit.Meter" /> or <see cref="Unit.Mil" />. </value>
		public float MinimumGapValue
		{
			get
			{
				// The read lock keeps HasData and the item it guards from changing between the
				// check and the read, so NaN is returned rather than a value from a half-replaced
				// item.
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.MinimumGapValue : Single.NaN;
			}
		}

		/// <summary>
		/// Gets the minimum rotor gap value pole number over the last available rotor roundness measurement.
		/// </summary>
		/// <value> The pole number or 0 if it is not defined or the system is in the transition state.</value>
		public int MinimumGapValuePoleNumber
		{
			get
			{
				// Zero is the "no pole" answer here, so callers must treat 0 as undefined rather
				// than as a real pole number.
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.MinimumGapValuePoleNumber : 0;
			}
		}

		/// <summary>
		/// Gets the angle in degrees at which the minimum rotor gap value was measured over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value>The angle or <see cref="Single.NaN" /> if it is not defined or the system is in the transition state.</value>
		public float MinimumGapValueAngle
		{
			get
			{
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.MinimumGapValueAngle : Single.NaN;
			}
		}

		/// <summary>
		///  Gets maximum rotor gap value over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value> The maximum gap value or<see cref="Single.NaN" /> if it is not defined or the system is in the transition state. The units are <see cref="Unit.Meter" /> or <see cref="Unit.Mil" />. </value>
		public float MaximumGapValue
		{
			get
			{
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.MaximumGapValue : Single.NaN;
			}
		}

		/// <summary>
		/// Gets the maximum rotor gap value pole number over the last available rotor roundness measurement.
		/// </summary>
		/// <value> The pole number or 0 if it is not defined or the system is in the transition state.</value>
		public int MaximumGapValuePoleNumber
		{
			get
			{
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.MaximumGapValuePoleNumber : 0;
			}
		}

		/// <summary>
		/// Gets the angle in degrees at which the maximum rotor gap value was measured over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value>The angle or <see cref="Single.NaN" /> if it is not defined or the system is in the transition state.</value>
		public float MaximumGapValueAngle
		{
			get
			{
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.MaximumGapValueAngle : Single.NaN;
			}
		}

		/// <summary>
		/// Gets average rotor gap value over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value>The average gap value or <see cref="Single.NaN" /> if it is not defined or the system is in the transitionstate. The units are <see cref="Unit.Meter" /> or <see cref="Unit.Mil" />.</value>
		public float AverageGapValue
		{
			get
			{
				using (Lock.ReadLock())
				{
					// Without data the average is NaN, matching the minimum and maximum, so a plot
					// shows no value instead of zero.
					if (!this.HasData)
					{
						return Single.NaN;
					}

					return this.HydroRotorDataItem.AverageGapValue;
				}
			}
		}

		/// <summary>
		/// Gets the roundness value of the rotor.
		/// </summary>
		/// <value>The roundness value expressed in mils.</value>
		public float RoundnessValue
		{
			get
			{
				using (Lock.ReadLock())
				{
					// Same NaN rule as the gap values, checked under the same read lock as the
					// read that follows.
					if (!this.HasData)
					{
						return Single.NaN;
					}

					return this.HydroRotorDataItem.RotorRoundnessValue;
				}
			}
		}

		/// <summary>
		/// Gets the rotor eccentricity over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value>The eccentricity or  <see cref="Unit.Undefined" /> if it is not defined or the system is in the transition state.</value>
		public LantariaPolarValue Eccentricity
		{
			get
			{
				// When there is no data the default polar value is returned; per the summary its
				// unit reads as undefined.
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.RotorEccentricity : default;
			}
		}

		/// <summary>
		/// Gets the rotor ellipticity over the last available revolution or rotor roundness measurement.
		/// </summary>
		/// <value> The ellipticity or <see cref="Unit.Undefined" /> if it is not defined or the system is in the transition state.</value>
		public LantariaPolarValue Ellipticity
		{
			get
			{
				using (Lock.ReadLock())
					return this.HasData ? this.HydroRotorDataItem.RotorEllipticity : default;
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		///  Initializes the series dimensions.
		/// </summary>
		protected override void InitializeSeriesDimensions()
		{
			// The base dimensions are set up first; the hydro extractors below are added on top of
			// them.
			base.InitializeSeriesDimensions();

			//add pole dimension
			var poleDimensionExtractor = new HydroLayerRotorDataPoleSeriesDimensionExtractor(this, this.DataEntity);

			//add angle dimension
			var angleDimensionExtractor = new HydroLayerRotorDataAngleSeriesDimensionExtractor(this, this.DataEntity.PoleCount, this.DataEntity);

			//add dynamic speed dimension
			var dynamicSpeedDimensionExtractor = new DynamicSpeedSeriesDimensionExtractor(this, this.DataEntity);

			//add dynamic point index dimension
			var dynamicPointDimensionExtractor = new DynamicPointSeriesDimensionExtractor(this);

			//register dimension extractors
			this.AddSeriesDimensionExtractor(poleDimensionExtractor);
			// Registration order follows creation order: pole, angle, dynamic speed, dynamic
			// point. Pole is registered first, matching BaseDimensionType.
			this.AddSeriesDimensionExtractor(angleDimensionExtractor);
			this.AddSeriesDimensionExtractor(dynamicSpeedDimensionExtractor);
			this.AddSeriesDimensionExtractor(dynamicPointDimensionExtractor);
		}

		/// <summary>
		///  Creates the series configuration.
		/// </summary>
		/// <param name="dataEntity">The data entity.</param>
		/// <returns></returns>
		protected override WaveformSeriesConfiguration CreateSeriesConfiguration(IRotorDataEntity dataEntity)
		{
			// The "as" cast yields null for an entity that is not a HydroRotorDataEntity, so the
			// configuration then receives null.
			return new HydroRotorDataSeriesConfiguration(dataEntity as HydroRotorDataEntity);
		}

		/// <summary>
		///  Gets the waveform X offset.
		/// </summary>
		/// <param name="seriesDimensionType"> The dimension type. </param>
		/// <param name="unit"> The unit. </param>
		/// <param name="synchronizationIndexOffset"> The synchromization index offset. </param>
		/// <returns> </returns>
		public override float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset)
		{
			// Hydro layer plots are indexed by pole and have no waveform shift, so both the X
			// offset and the synchronization offset are always zero.
			synchronizationIndexOffset = 0f;
			return 0f;
		}

		/// <summary>
		///  Gets the step value ranges.
		/// </summary>
		/// <typeparam name="T">Type of serie values.</typeparam>
		/// <param name="dimension">The series dimension.</param>
		/// <returns>
		///  Ranges of values.
		/// </returns>
		/// <exception cref="System.NotSupportedException">
		///  Extraction from series for given series dimension isn't supported.
		/// </exception>
		public override StepValueRange<T>[] GetStepValueRanges<T>(ISeriesDimension dimension)
		{
			// No data item or an unsupported dimension gives an empty array rather than an
			// exception.
			if (this.DataItem == null || !this.IsDimensionSupported(dimension.DimensionType))
			{
				return new StepValueRange<T>[0];
			}

			ISeries1IndexSeriesDimensionExtractor dimensionExtractor;
			if (m_SeriesDimensionExtractors.TryGetValue(dimension.DimensionType, out dimensionExtractor))
			{
				// Only extractors that implement the step interface can give step ranges; any
				// other registered extractor falls through to the exception below.
				var stepDimensionExtractor = dimensionExtractor as IStepSeriesSeriesDimensionExtractor;
				if (stepDimensionExtractor != null)
				{
					return stepDimensionExtractor.GetStepValueRanges<T>();
				}
			}

			// Reached when the dimension is supported but has no registered extractor or only a
			// non-step one.
			throw new NotSupportedException(
				String.Format(Properties.Resources.ExMessage_SeriesIsNotDimensionSupported,
					dimension.DimensionType.Name));
		}

		/// <summary>
		///  Determines whether series data indexes are within the range.
		/// </summary>
		/// <param name="index"> The index. </param>
		/// <param name="lowerIndexLimit"> The lower limit. </param>
		/// <param name="upperIndexLimit"> The upper limit. </param>
		/// <returns> </returns>
		/// <remarks>
		///	In case of hydrolayer, the last pole index (PointCount - 1) should be able to snap to negative angles.
		///	In the classical case of time series, the index is immedialely jumped to zero index
		///	as a shorthand for "Jump to Beginning"
		///	<see cref="IsIndexAtEnd" /> and <see cref="IsIndexAtBeginning" /> are defined in such way.
		///	However, in case of hydrolayer, the requirement is that the beginning and the end index
		///	are detectable first (endpoint is snapped before it is changed to zero) and only then
		///	apply the change of span to zero, which will just cause the span command be executed.
		///	This is solved by moving up the limit by 1 in the LimitData method, only when the value is
		///	equal to PointCount - 1. In that case, we need to introduce additional logic into the limit
		///	check - the upper limit can be overshot by 1.
		///	<para></para>
		///
		///  This creates limit from PointCount - 1, 1 to PointCount - 1, 2.
		///  In that case, when the waveform is on PointCount - 1, the real index is observed (the upper
		///  limit is 2 at most. When the endpoint is snapped, it causes the change of span to means zero.
		///	When the index is then set to zero and it is beginning, the span is then changed and the
		///	span change causes the observed index to be changed according to the amount of overshot,
		///	which is always less than 1, therefore the index is set to zero.
		/// </remarks>
		public override bool IsIndexInRange(double index, double lowerIndexLimit, double upperIndexLimit)
		{
			// Only when the upper limit is the last pole index is the range widened to [lower - 1,
			// PointCount], so the end can overshoot by one as the remarks describe. Example: 48
			// points, upper 47, lower 0 gives accepted indexes -1 to 48.
			return upperIndexLimit.Equals(this.PointCount - 1) ? index >= (lowerIndexLimit - 1) && index <= this.PointCount : base.IsIndexInRange(index, lowerIndexLimit, upperIndexLimit);
		}

		/// <summary>
		///  Determines whether the specified index is at the span beginning (the series minimum).
		/// </summary>
		/// <param name="seriesDimensionType"> Type of the series dimension. </param>
		/// <param name="index"> The index. </param>
		/// <param name="lowerIndexLimit"> The lower index limit. </param>
		/// <param name="upperIndexLimit"> The upper index limit. </param>
		/// <returns>
		///  <c> true </c> if the specified index is at the beginning; otherwise, <c> false </c> .
		/// </returns>
		public override bool IsIndexAtBeginning(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
		{
			// Only the Pole dimension uses the pole-value test; the limits must pass validation
			// before the utility is asked.
			return seriesDimensionType.Equals(SeriesDimensionType.Pole) ? this.ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && HydroPoleSeriesUtil.IsPoleIndexAtBeginning(this, index, lowerIndexLimit, upperIndexLimit) : base.IsIndexAtBeginning(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
		}

		/// <summary>
		///  Determines whether the specified index is at the span end (the series maximum).
		/// </summary>
		/// <param name="seriesDimensionType"> Type of the series dimension. </param>
		/// <param name="index"> The index. </param>
		/// <param name="lowerIndexLimit"> The lower index limit. </param>
		/// <param name="upperIndexLimit"> The upper index limit. </param>
		/// <returns>
		///  <c> true </c> if the specified index is at the end; otherwise, <c> false </c> .
		/// </returns>
		public override bool IsIndexAtEnd(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit)
		{
			// Mirrors the beginning check: a pole index is at the end when its pole value equals
			// the largest pole value in the limits.
			return seriesDimensionType.Equals(SeriesDimensionType.Pole) ? this.ValidateIndexLimits(lowerIndexLimit, upperIndexLimit) && HydroPoleSeriesUtil.IsPoleIndexAtEnd(this, index, lowerIndexLimit, upperIndexLimit) : base.IsIndexAtEnd(seriesDimensionType, index, lowerIndexLimit, upperIndexLimit);
		}

		/// <summary>
		///  Try to find next index.
		/// </summary>
		/// <param name="seriesDimensionType"> Type of the series dimension. </param>
		/// <param name="currentIndex"> The current index. </param>
		/// <param name="nextIndex"> The next index. </param>
		/// <returns>
		///  <c> true </c> if found next index; otherwise <c> false </c> .
		/// </returns>
		public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex)
		{
			// Without explicit limits the whole series, 0 to PointCount - 1, is used, and pole
			// values are taken as increasing.
			return seriesDimensionType.Equals(SeriesDimensionType.Pole) ? HydroPoleSeriesUtil.TryGetNextPoleIndex(this, true, currentIndex, 0, this.PointCount - 1, out nextIndex) : base.TryGetNextIndex(seriesDimensionType, currentIndex, out nextIndex);
		}

		/// <summary>
		///  Try to find next index.
		/// </summary>
		/// <param name="seriesDimensionType"> Type of the series dimension. </param>
		/// <param name="currentIndex"> The current index. </param>
		/// <param name="lowerIndexLimit"> The lower index limit. </param>
		/// <param name="upperIndexLimit"> The upper index limit. </param>
		/// <param name="nextIndex"> The next index. </param>
		/// <returns>
		///  <c> true </c> if found next index; otherwise <c> false </c> .
		/// </returns>
		public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex)
		{
			return seriesDimensionType.Equals(SeriesDimensionType.Pole) ? HydroPoleSeriesUtil.TryGetNextPoleIndex(this, true, currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex) : base.TryGetNextIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out nextIndex);
		}

		/// <summary>
		///  Try to find previous index.
		/// </summary>
		/// <param name="seriesDimensionType"> Type of the series dimension. </param>
		/// <param name="currentIndex"> The current index. </param>
		/// <param name="previousIndex"> The previous index. </param>
		/// <returns>
		///  <c> true </c> if found previous index; otherwise <c> false </c> .
		/// </returns>
		public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex)
		{
			// Uses the full series range, 0 to PointCount - 1, with increasing pole values, as in
			// the next-index overload.
			return seriesDimensionType.Equals(SeriesDimensionType.Pole) ? HydroPoleSeriesUtil.TryGetPreviousPoleIndex(this, true, currentIndex, 0, this.PointCount - 1, out previousIndex) : base.TryGetPreviousIndex(seriesDimensionType, currentIndex, out previousIndex);
		}

		/// <summary>
		///  Try to find previous index.
		/// </summary>
		/// <param name="seriesDimensionType"> Type of the series dimension. </param>
		/// <param name="currentIndex"> The current index. </param>
		/// <param name="lowerIndexLimit"> The lower index limit. </param>
		/// <param name="upperIndexLimit"> The upper index limit. </param>
		/// <param name="previousIndex"> The previous index. </param>
		/// <returns>
		///  <c> true </c> if found previous index; otherwise <c> false </c> .
		/// </returns>
		public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex)
		{
			return seriesDimensionType.Equals(SeriesDimensionType.Pole) ? HydroPoleSeriesUtil.TryGetPreviousPoleIndex(this, true, currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex) : base.TryGetPreviousIndex(seriesDimensionType, currentIndex, lowerIndexLimit, upperIndexLimit, out previousIndex);
		}
		#endregion

		#region Properties

		/// <summary>
		///  Gets the hydro rotor data item.
		/// </summary>
		/// <value> The hydro rotor data item. </value>
		private IHydroRotorDataItem HydroRotorDataItem => this.DataItem as IHydroRotorDataItem;

		/// <summary>
		///  Gets the base dimension.
		/// </summary>
		/// <value>
		///  The base dimension.
		/// </value>
		public override SeriesDimensionType BaseDimensionType => SeriesDimensionType.Pole;
		#endregion
	}
}
