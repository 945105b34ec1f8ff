namespace ch.AlraBex.Lantaria.Client.Series
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;

    using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Properties;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;
    using ch.AlraBex.Lantaria.Common.Configuration.Utils;
    using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    #endregion

    /// <summary>
    /// Represents a dual channel scatter plot.
    /// </summary>
    public class DualChannelCorrelationSeries : Series1IndexBase
    {
        #region fields

        private const int SERIE_LOAD = 1;
        private const double SERIE_OVERHEAD = 10;
        private readonly IStaticDataEntity _xDataEntity;
        private readonly IStaticDataEntity _yDataEntity;
        private readonly CorrelationSeriesDataManager _seriesDataManager;
        private bool _initialized;

        #endregion

        #region constructors

        public DualChannelCorrelationSeries(CorrelationSeriesDataManager seriesDataManager, IStaticDataEntity xDataEntity, IStaticDataEntity yDataEntity, CorrelationSeriesDataIdentifier identifier, StateItemCollection stateItemCollection)
            : base(yDataEntity, identifier, null, stateItemCollection)
        {
            if (seriesDataManager == null)
            {
                throw new ArgumentNullException(@"seriesDataManager");
            }

            _initialized = false;
            _xDataEntity = xDataEntity;
            _yDataEntity = yDataEntity;
            var xMinValue = 0f;
            var xMaxValue = 0f;
            StaticDataEntityExtensions.GetMinMaxAmplitudeFullDispayValues(_xDataEntity, _xDataEntity.MeasuredDataRectifier, out xMinValue, out xMaxValue);
            var yMinValue = 0f;
            var yMaxValue = 0f;
            StaticDataEntityExtensions.GetMinMaxAmplitudeFullDispayValues(_yDataEntity, _yDataEntity.MeasuredDataRectifier, out yMinValue, out yMaxValue);

            _seriesDataManager = seriesDataManager;
            _seriesDataManager.QualityFilterDefinition = QualityFilterDefinition;

            RegisterCorrelationSeriesDataManagerEvents();

            // define dimensions general characteristics
            // Raw full range min could be greater than raw full display range max if there is no data.
            var dimensionType = SeriesDimensionType.X;
            var dimensionX = new SeriesDimensionFloat(dimensionType, this, xDataEntity.PhysicalQuantity, xDataEntity.DefaultUnit, new FloatRange(xMinValue, xMaxValue), xDataEntity.PreferredRectifier, xDataEntity.PreferredRectifier, xDataEntity.MeasuredDataRectifier);
            this.SeriesDimensions.Add(dimensionType, dimensionX);

            dimensionType = SeriesDimensionType.Y;
            var dimensionY = new SeriesDimensionFloat(dimensionType, this, yDataEntity.PhysicalQuantity, yDataEntity.DefaultUnit, new FloatRange(yMinValue, yMaxValue), yDataEntity.PreferredRectifier, yDataEntity.PreferredRectifier, yDataEntity.MeasuredDataRectifier);
            this.SeriesDimensions.Add(dimensionType, dimensionY);

            dimensionType = SeriesDimensionType.Time;
            var seriesDimensionDateTime = new SeriesDimensionDateTime(dimensionType, this);
            this.SeriesDimensions.Add(dimensionType, seriesDimensionDateTime);
            SetDefaultDecimalPlaces();
        }

        #endregion

        #region properties

        private DataEntitySeriesDataIdentifier XSeriesDataIdentifier
        {
            get
            {
                return new XCorrelationSeriesDataIdentifier(_xDataEntity.Id, this.CorrelationSeriesDataIdentifier.FiltersDescriptors);
            }
        }

        private DataEntitySeriesDataIdentifier YSeriesDataIdentifier
        {
            get
            {
                return new YCorrelationSeriesDataIdentifier(_yDataEntity.Id, this.CorrelationSeriesDataIdentifier.FiltersDescriptors);
            }
        }

        /// <summary>
        /// Gets the Y channel according to which this series has been defined. 
        /// </summary>
        public YChannelCorrelationSeries YChannelCorrelationSeries { get; internal set; }

        /// <summary>
        /// Gets the series load (in pervent).
        /// </summary>
        public override double SeriesLoad
        {
            get
            {
                return SERIE_LOAD;
            }
        }
        
        /// <summary>
        /// Gets the series overhead (in pervent).
        /// </summary>
        public override double SeriesOverhead
        {
            get
            {
                return SERIE_OVERHEAD;
            }
        }

        /// <summary>
        /// Gets the data entity category.
        /// </summary>
        public override DataCategory Category
        {
            get
            {
                return _xDataEntity.DataType.GetCategory();
            }
        }

        /// <summary>
        /// Gets the name of the series.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_yDataEntity == null) return string.Empty;
                return _yDataEntity.Name;
            }
        }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public override DataType DataType
        {
            get
            {
                return DataType.Cartesian;
            }
        }

        /// <summary>
        /// Gets the dimension type of the series from which the serie has been built.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType
        {
            get
            {
                return SeriesDimensionType.Time;
            }
        }

        /// <summary>
        /// Gets the data identifier.
        /// </summary>
        public CorrelationSeriesDataIdentifier CorrelationSeriesDataIdentifier
        {
            get
            {
                return this.DataIdentifier as CorrelationSeriesDataIdentifier;
            }
        }

        /// <summary>
        /// Gets the presence of data.
        /// </summary>
        public override bool HasData
        {
            get
            {
                return _seriesDataManager.GetPointCount(this.CorrelationSeriesDataIdentifier) > 0;
            }
        }

        /// <summary>
        /// Gets the data filtered information.
        /// </summary>
        public override bool DataFiltered
        {
            get
            {
                var xCorrelationSeriesDataIdentifier = new XCorrelationSeriesDataIdentifier(_xDataEntity.Id, this.DataIdentifier.FiltersDescriptors);
                var yCorrelationSeriesDataIdentifier = new YCorrelationSeriesDataIdentifier(_yDataEntity.Id, this.DataIdentifier.FiltersDescriptors);
                return _seriesDataManager.IsDataFiltered(xCorrelationSeriesDataIdentifier) || _seriesDataManager.IsDataFiltered(yCorrelationSeriesDataIdentifier);
            }
        }

        /// <summary>
        /// Gets the quality of the data.
        /// </summary>
        public override LantariaQuality GlobalQuality
        {
            get
            {
                return _seriesDataManager.GlobalQuality;
            }
        }

        /// <summary>
        /// Gets the time range of the collected data.
        /// </summary>
        public override TimeRange TimeRange
        {
            get
            {
                DateTime minValue;
                DateTime maxValue;
                _seriesDataManager.GetTimeValueRange(this.CorrelationSeriesDataIdentifier, out minValue, out maxValue);
                if (minValue == default(DateTime) && maxValue == default(DateTime)) return null;
                return new TimeRange(minValue, maxValue);
            }
        }

        /// <summary>
        /// Gets the machine train.
        /// </summary>
        public override MachineTrain MachineTrain
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the machine.
        /// </summary>
        public override Machine Machine
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the series configuration.
        /// </summary>
        public override ISeriesConfiguration SeriesConfiguration
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the point count.
        /// </summary>
        public override int PointCount
        {
            get
            {
                return _seriesDataManager.GetPointCount(this.CorrelationSeriesDataIdentifier);
            }
        }
        
        /// <summary>
        /// Gets whether the series has the Rotation Speed dimension available for all the given series and for the current filters configuration.
        /// This means that all filtered series must have the Rotation Speed dimension available.
        /// </summary>
        public bool IsRotationSpeedDimensionAvailable
        {
            get
            {
                return _seriesDataManager.IsRotationSpeedAvailable(XSeriesDataIdentifier, this.CorrelationSeriesDataIdentifier) && 
                       _seriesDataManager.IsRotationSpeedAvailable(YSeriesDataIdentifier, this.CorrelationSeriesDataIdentifier);
            }
        }

        /// <summary>
        /// Gets whether the serie will be displayed with a line.
        /// </summary>
        public override bool ShowLine
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets  whether the serie is neither connected via a line nor a one running according to a time base (time, date, RotationSpeed, etc.).
        /// This basically applies to all the measurement entities series except for Real-time (time trend) and Rotation Speed.
        /// </summary>
        public override bool ForceShowMarkers
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Begins a read operation on the underlying data.
        /// </summary>
        public override void BeginReadOperation()
        {
            _seriesDataManager.BeginReadOperation();
        }

        /// <summary>
        /// Ends a read operation on the underlying data.
        /// </summary>
        public override void EndReadOperation()
        {
            _seriesDataManager.EndReadOperation();
        }

        /// <summary>
        /// Initializes the Series.
        /// </summary>
        public void Initialize()
        {
            _seriesDataManager.RegisterDualChannel(this.CorrelationSeriesDataIdentifier);
            _initialized = true;
        }

        /// <summary>
        /// Updates the data identifier of the current series.
        /// </summary>
        /// <param name="seriesDataIdentifier">The new data identifier.</param>
        public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
        {
            // Update after registration because we should not give a null data identifier to the series data manager
            _seriesDataManager.UpdateDataIdentifier(this.DataIdentifier as CorrelationSeriesDataIdentifier, seriesDataIdentifier as CorrelationSeriesDataIdentifier);
            this.DataIdentifier = seriesDataIdentifier;
        }

        /// <summary>
        /// Gets RawFullRange min and max values of the dimension.
        /// Returned values are filtered with time range and quality.
        /// </summary>
        /// <typeparam name="T">Specify the type of min and max values. Must be a supported type : DateTime or Single</typeparam>
        /// <param name="dimension">the dimension for which the minimum and maximum values must be returned</param>
        /// <param name="minValue">the minimum value</param>
        /// <param name="maxValue">the maximum value</param>
        /// <returns>true if min and max values are available for the dimension, false otherwise</returns>
        public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var currentSeriesDataIdentifier = dimension.DimensionType.Equals(SeriesDimensionType.X) ? this.XSeriesDataIdentifier : this.YSeriesDataIdentifier;
                float tmpMinValue, tmpMaxValue;
                var result = _seriesDataManager.GetValueRange(currentSeriesDataIdentifier, out tmpMinValue, out tmpMaxValue, this.CorrelationSeriesDataIdentifier);
                minValue = (T)(object)tmpMinValue;
                maxValue = (T)(object)tmpMaxValue;
                return result;
            }
            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                if (this.TimeRange == null)
                {
                    minValue = (T) (object) default(DateTime);
                    maxValue = (T) (object) default(DateTime);
                    return false;
                }

                minValue = (T)(object)this.TimeRange.Min;
                maxValue = (T)(object)this.TimeRange.Max;
                return true;
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetValueRange_Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Gets RawFullRange min and max values of the dimension.
        /// </summary>
        /// <param name="dimension">the dimension for which the minimum and maximum values must be returned</param>
        /// <param name="minValue">the minimum value</param>
        /// <param name="maxValue">the maximum value</param>
        /// <returns>true if min and max values are available for the dimension, false otherwise</returns>
        public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var currentSeriesDataIdentifier = dimension.DimensionType.Equals(SeriesDimensionType.X) ? this.XSeriesDataIdentifier : this.YSeriesDataIdentifier;
                return _seriesDataManager.GetValueRangeFsd(currentSeriesDataIdentifier, out minValue, out maxValue, this.CorrelationSeriesDataIdentifier);
            }
            
            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                minValue = float.NaN;
                maxValue = float.NaN;
                return false;
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetValueRangeFsd_Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Gets RawFullDisplayRange min and max values of the dimension at given unit and rectifier, and optionally angle convention.
        /// </summary>
        /// <typeparam name="T">Specify the type of min and max values. Must be a supported type : DateTime or Single</typeparam>
        /// <param name="dimension">the dimension for which the minimum and maximum values must be returned</param>
        /// <param name="unit">the unit to use to compute min and max values</param>
        /// <param name="rectifier">the rectifier to use to compute min and max values</param>
        /// <param name="angleConvention">the angle convention to use to compute min and max values</param>
        /// <param name="minValue">the minimum value</param>
        /// <param name="maxValue">the maximum value</param>
        /// <returns>true if min and max values are available for the dimension, false otherwise</returns>
        public override bool GetFullDisplayRange<T>(ISeriesDimension dimension, Unit unit, Rectifier rectifier, AngleConvention angleConvention, out T minValue, out T maxValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var dimensionFloat = (ISeriesDimensionFloat)dimension;
                if (dimensionFloat.RawFullDisplayRange == null)
                {
                    minValue = default(T);
                    maxValue = default(T);
                    return false;
                }
                
                var currentDataEntity = dimension.DimensionType.Equals(SeriesDimensionType.X) ? _xDataEntity : _yDataEntity;
                minValue = (T)(object)dimensionFloat.ConvertValue(dimensionFloat.RawFullDisplayRange.Min, currentDataEntity.MeasuredDataRectifier, unit, rectifier, angleConvention);
                maxValue = (T)(object)dimensionFloat.ConvertValue(dimensionFloat.RawFullDisplayRange.Max, currentDataEntity.MeasuredDataRectifier, unit, rectifier, angleConvention);
                return true;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                minValue = default(T);
                maxValue = default(T);
                return false;
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetFullDisplayRange_Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Gets quality count.
        /// </summary>
        /// <param name="quality">the quality for which count must be returned</param>
        /// <returns>quantity count</returns>
        public override int GetQualityCount(LantariaQuality quality)
        {
            return _seriesDataManager.GetQualityCount(quality, this.CorrelationSeriesDataIdentifier);
        }

        /// <summary>
        /// Gets quality errors.
        /// </summary>
        /// <returns>all the quality errors present in the whole collection</returns>
        public override IEnumerable<string> GetQualityErrors()
        {
            return _seriesDataManager.GetQualityErrors(this.CorrelationSeriesDataIdentifier);
        }

        /// <summary>
        /// Gets FSD values for given dimension.
        /// </summary>
        /// <param name="dimension">the dimension for which FSD values are returned</param>
        /// <returns>values as an array of float</returns>
        public override float[] GetFsdValues(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var currentSeriesDataIdentifier = dimension.DimensionType.Equals(SeriesDimensionType.X) ? this.XSeriesDataIdentifier : this.YSeriesDataIdentifier;
                return _seriesDataManager.GetFsdValues(currentSeriesDataIdentifier, this.CorrelationSeriesDataIdentifier);
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetFsdValues_Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Gets values for given dimension.
        /// </summary>
        /// <typeparam name="T">the underlying type of the dimension values</typeparam>
        /// <param name="dimension">the dimension for dimension values that needs to be returned</param>
        /// <returns>values as an array of given type</returns>
        public override T[] GetValues<T>(ISeriesDimension dimension)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var currentSeriesDataIdentifier = dimension.DimensionType.Equals(SeriesDimensionType.X) ? this.XSeriesDataIdentifier : this.YSeriesDataIdentifier;
                return _seriesDataManager.GetValues(currentSeriesDataIdentifier, this.CorrelationSeriesDataIdentifier).Cast<T>().ToArray();
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                return _seriesDataManager.GetTimeValues(this.CorrelationSeriesDataIdentifier).Cast<T>().ToArray();
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetValues_Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Gets quality for the point at given index.
        /// </summary>
        /// <param name="index">the index for which the quality must be returned</param>
        /// <returns>the quality</returns>
        public override LantariaQuality GetQuality(double index)
        {
            var qualityX = _seriesDataManager.GetQuality(this.XSeriesDataIdentifier, index, this.CorrelationSeriesDataIdentifier);
            var qualityY = _seriesDataManager.GetQuality(this.YSeriesDataIdentifier, index, this.CorrelationSeriesDataIdentifier);
            return LantariaQualityHelper.GetGlobalQuality(qualityX, qualityY);
        }

        /// <summary>
        /// Gets quality errors for the point at given index.
        /// </summary>
        /// <param name="index">the index for which quality errors must be returned</param>
        /// <returns>the quality errors</returns>
        public override IEnumerable<string> GetQualityErrors(double index)
        {
            var qualityErrorsX = _seriesDataManager.GetQualityErrors(this.XSeriesDataIdentifier, index, this.CorrelationSeriesDataIdentifier);
            var qualityErrorsY = _seriesDataManager.GetQualityErrors(this.YSeriesDataIdentifier, index, this.CorrelationSeriesDataIdentifier);
            return qualityErrorsX.Union(qualityErrorsY).Distinct();
        }

        /// <summary>
        /// Gets severity for the point at given index.
        /// </summary>
        /// <param name="index">the index for which severity must be returned</param>
        /// <returns>the severity</returns>
        public SeverityLevel GetSeverity(double index)
        {
            var severityX = _seriesDataManager.GetSeverity(this.XSeriesDataIdentifier, index, this.CorrelationSeriesDataIdentifier);
            var severityY = _seriesDataManager.GetSeverity(this.YSeriesDataIdentifier, index, this.CorrelationSeriesDataIdentifier);
            return SeriesHelper.GetGlobalSeverity(severityX, severityY);
        }

        /// <summary>
        /// Gets index for cursor values.
        /// </summary>
        /// <param name="cursorDataPointValues">the cursor values for which an index must be returned</param>
        /// <param name="index">the index if found</param>
        /// <returns>IndexMode.WithValue if exact index found, IndexMode.WithEstimation if an estimated index found or IndexMode.Undefined if no index found</returns>
        public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
        {
            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.X) || cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var currentSeriesDataIdentifier = cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.X) ? this.XSeriesDataIdentifier : this.YSeriesDataIdentifier;
                return _seriesDataManager.GetIndex((float)cursorDataPointValues.CursorValueForReferenceDimension, currentSeriesDataIdentifier, out index, this.CorrelationSeriesDataIdentifier);
            }

            if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                return _seriesDataManager.GetTimeIndex(_yDataEntity.Id, (DateTime) cursorDataPointValues.CursorValueForReferenceDimension, out index, this.CorrelationSeriesDataIdentifier);
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetIndex_Not_supported__0__name_dimension, cursorDataPointValues.ReferenceDimension.DimensionType.Name));
        }

        /// <summary>
        /// Try to get amplitude for the point at given index, quality filtered.
        /// </summary>
        /// <param name="index">the index</param>
        /// <param name="amplitudeValue">the amplitude value if available, Single.NaN otherwise</param>
        /// <returns>returns true if amplitude value is available, false otherwise</returns>
        public override bool TryGetAmplitude(int index, out float amplitudeValue)
        {
            return _seriesDataManager.GetValue(index, _yDataEntity.Id, out amplitudeValue, this.CorrelationSeriesDataIdentifier);
        }

        /// <summary>
        /// Gets value for the point at given index for the given dimension.
        /// </summary>
        /// <typeparam name="T">the underlying value type</typeparam>
        /// <param name="index">the index from which value must be returned</param>
        /// <param name="dimension">the dimension containing the values</param>
        /// <param name="value">the value</param>
        /// <returns>returns true if the value is available, false otherwise</returns>
        public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var entityId = dimension.DimensionType.Equals(SeriesDimensionType.X) ? _xDataEntity.Id : _yDataEntity.Id;
                float tmpValue;
                var result = _seriesDataManager.GetValue(index, entityId, out tmpValue, this.CorrelationSeriesDataIdentifier);
                value = (T)(object)tmpValue;
                return result;
            }

            if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
            {
                DateTime tmpValue;
                var result = _seriesDataManager.GetTimeValue(index, this.CorrelationSeriesDataIdentifier, out tmpValue);
                value = (T)(object)tmpValue;
                return result;
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetValue__Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Gets fsd value for the point at given index for the dimension.
        /// </summary>
        /// <param name="index">the index from which value must be returned</param>
        /// <param name="dimension">the dimension containing the value</param>
        /// <param name="fsdValue">the fsd value</param>
        /// <returns>returns true if the value is available, false otherwise</returns>
        public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
        {
            if (dimension.DimensionType.Equals(SeriesDimensionType.X) || dimension.DimensionType.Equals(SeriesDimensionType.Y))
            {
                var entityId = dimension.DimensionType.Equals(SeriesDimensionType.X) ? _xDataEntity.Id : _yDataEntity.Id;
                return _seriesDataManager.GetFsdValue(index, entityId, out fsdValue, this.CorrelationSeriesDataIdentifier);
            }

            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, LocalizationResources.Series_GetFsdValue_Not_supported__0__name_dimension, dimension.DimensionType.Name));
        }

        /// <summary>
        /// Raises the ISeriesDimensionFloat.UnitChanged event.
        /// </summary>
        /// <param name="dimension">the dimension for which the Unit has changed</param>
        public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat dimension)
        {
        }

        /// <summary>
        /// Raises the ISeriesDimensionFloat.RectifierChanged event.
        /// </summary>
        /// <param name="dimension">the dimension for which the Rectifier has changed</param>
        public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat dimension)
        {
        }

        /// <summary>
        /// Raises the ISeriesDimensionFloat.AngleConventionChanged event.
        /// </summary>
        /// <param name="dimension">the dimension for which the angle convention has changed</param>
        public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat dimension)
        {
        }

        /// <summary>
        /// Raises the ISeriesDimensionFloat.DecibelsManualReferenceLevel event.
        /// </summary>
        /// <param name="seriesDimension">the dimension for which the decibels manual reference level has changed</param>
        public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat seriesDimension)
        {
        }

        /// <summary>
        /// Raises the ISeriesDimensionFloat.DecibelsAutoReferenceLevelChanged event.
        /// </summary>
        /// <param name="seriesDimension">the dimension for which the decibels auto reference level has changed</param>
        public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat seriesDimension)
        {
        }

        /// <summary>
        /// Gets value in decibels (dB) for the point at given index for the given dimension.
        /// </summary>
        /// <typeparam name="T">the underlying value type</typeparam>
        /// <param name="index">the index from which decibel value must be returned</param>
        /// <param name="dimension">the dimension containing the values</param>
        /// <param name="decibelValue">the decibel value</param>
        /// <returns>returns true if the decibel value is available, false otherwise</returns>
        public override bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets values in decibels (dB) for the dimension.
        /// </summary>
        /// <typeparam name="T">the underlying decibel value type</typeparam>
        /// <param name="dimension">the dimension containing the decibels values</param>
        /// <returns>values as an array of decibels values of given type</returns>
        public override T[] GetDecibelValues<T>(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets decibels fsd value for the point at given index for the dimension.
        /// </summary>
        /// <param name="index">the index from which the decibel value must be returned</param>
        /// <param name="dimension">the dimension containing the decibel values</param>
        /// <param name="decibelFsdValue">the decibel fsd value</param>
        /// <returns>returns true if the decibel value is available, false otherwise</returns>
        public override bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets decibels fsd values for given dimension.
        /// </summary>
        /// <param name="dimension">the dimension containing the decibel values</param>
        /// <returns>values as an array of float</returns>
        public override float[] GetDecibelFsdValues(ISeriesDimension dimension)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disposes the serie.
        /// </summary>
        public override void Dispose()
        {
#if DEBUG
            Debug.WriteLine("Disposing SCATTER serie " + this.DataIdentifier);
#endif

            UnregisterCorrelationSeriesDataManagerEvents();

            if (_initialized)
            {
                _seriesDataManager.UnregisterDualChannel(this.CorrelationSeriesDataIdentifier);
            }

            if (this.SeriesDimensions != null)
            { 
                this.SeriesDimensions.Clear(); 
            }
            base.Dispose();
        }

        /// <summary>
        /// Determines whether a specific dimension is available.
        /// </summary>
        /// <param name="dimensionType">Type of the dimension.</param>
        /// <returns></returns>
        public override bool IsDimensionAvailable(SeriesDimensionType dimensionType)
        {
            return dimensionType.Equals(SeriesDimensionType.RotationSpeed) ?
                   IsRotationSpeedDimensionAvailable :
                   base.IsDimensionAvailable(dimensionType);
        }

        /// <summary>
        /// Tries to get the date time at the default time dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dateTime">The date time.</param>
        /// <returns>Indicates if the date time was fond for the specified index.</returns>
        protected override bool TryGetTime(double index, out DateTime dateTime)
        {
            return _seriesDataManager.GetTimeValue(index, this.CorrelationSeriesDataIdentifier, out dateTime);
        }

        #endregion

        #region CorrelationSeriesDataManager events management

        private void RegisterCorrelationSeriesDataManagerEvents()
        {
            if (_seriesDataManager == null)
            {
                return;
            }

            _seriesDataManager.DualChannelIndexesChanged += OnSeriesPointsChanged;
            _seriesDataManager.AllDualChannelPointsRemoved += OnSeriesAllPointsRemoved;
            _seriesDataManager.CorrelatedDataModified += OnSeriesCorrelatedDataModified;
        }

        private void UnregisterCorrelationSeriesDataManagerEvents()
        {
            if (_seriesDataManager == null)
            {
                return;
            }

            _seriesDataManager.DualChannelIndexesChanged -= OnSeriesPointsChanged;
            _seriesDataManager.AllDualChannelPointsRemoved -= OnSeriesAllPointsRemoved;
            _seriesDataManager.CorrelatedDataModified -= OnSeriesCorrelatedDataModified;
        }

        private void OnSeriesPointsChanged(CorrelationSeriesDataManager sender, MultipleOrderedItemsEventsArgs<KeyValuePair<CorrelationSeriesDataIdentifier, int>> args)
        {
            NotifyPointsChanged(from i in args.ItemsChanges
                                where i.Value.Key.Equals(this.CorrelationSeriesDataIdentifier)
                                select new KeyValuePair<OperationType, int>(i.Key, i.Value.Value));
        }

        private void OnSeriesAllPointsRemoved(CorrelationSeriesDataManager sender, CorrelationSeriesDataIdentifierEventArgs args)
        {
            if (!args.DataIdentifier.Equals(this.DataIdentifier))
            {
                return;
            }

            NotifyAllPointsRemoved();
        }

        private void OnSeriesCorrelatedDataModified(object sender, EventArgs eventArgs)
        {
            NotifySeriesModified();
        }
        #endregion
    }
}
