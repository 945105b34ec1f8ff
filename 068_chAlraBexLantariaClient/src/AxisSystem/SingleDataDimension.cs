using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using EventHandler = System.EventHandler;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Defines a data dimension that is connected to one <see cref="SingleDataPlotMeasurements"/> measurement.
    /// </summary>
    public class SingleDataDimension : AxisSystemDataDimension<SingleData>, IValueDimension
    {
        #region Fields

        /// <summary>
        /// The measurement displayed by this dimension
        /// </summary>
        private readonly SingleDataPlotMeasurements m_plotMeasurement;

        /// <summary>
        /// Provides information about this measurement.
        /// </summary>
        private readonly SingleDataPlotMeasurementDimension m_plotMeasurementDimension;

        /// <summary>
        /// The current value of the measurement
        /// </summary>
        private float m_value;

        /// <summary>
        /// The unit in which the value of the measurement is displayed.
        /// </summary>
        private Unit m_unit;

        /// <summary>
        /// The rectifier using which the value of the measurement is displayed.
        /// </summary>
        private Rectifier m_rectifier;

        /// <summary>
        /// The angle convention using which the value of the measurement is displayed.
        /// </summary>
        private AngleConvention m_angleConvention;

        /// <summary>
        /// Axis on which the dimension is applied on
        /// </summary>
        private ValueAxis m_axis;

        /// <summary>
        /// <c>True</c> if the value and range hold valid data
        /// </summary>
        private bool m_isValidData;

        /// <summary>
        /// The decibel reference settings live only in this dimension; they are not forwarded to
        /// the series dimension.
        /// </summary>
        private bool m_useDecibelsAutoReferenceLevel;
        private float m_decibelsManualReferenceLevel;

        #endregion

        #region Events

        /// <summary>
        /// Event that fires whenever the unit has changed.
        /// </summary>
        public event EventHandler UnitChanged;

        /// <summary>
        /// Event that fires whenever the rectifier has changed.
        /// </summary>
        public event EventHandler RectifierChanged;

        /// <summary>
        /// Event that fires whenever the angle convention has changed.
        /// </summary>
        public event EventHandler AngleConventionChanged;

        /// <summary>
        /// Event that fires whenever the value mode has changed.
        /// </summary>
        public event EventHandler ValueModeChanged;

        /// <summary>
        /// Event that fires whenever the <see cref="ISeriesDimension"/>.<see cref="ISeriesDimension.IsModified"/> property changed.
        /// </summary>
        public event EventHandler SeriesModified;

        /// <summary>
        /// Event that fires whenever a new value was calculated
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Fires when new values are about to be calculated
        /// </summary>
        public event EventHandler ValueChanging;

        /// <summary>
        /// Event that fires whenever the <see cref="IsValidData"/> property changes
        /// </summary>
        public event EventHandler IsValidDataChanged;

        /// <summary>
        /// Event that fires whenever the <see cref="ISeriesDimensionFloat"/>>.<see cref="ISeriesDimensionFloat.DecimalPlaces"/> property changed.
        /// </summary>
        public event EventHandler DecimalPlacesChanged;

        /// <summary>
        /// Event that fires whenever the <see cref="UseDecibelsAutoReferenceLevel"/> property changes.
        /// </summary>
        public event EventHandler UseDecibelsAutoReferenceLevelChanged;
        
        /// <summary>
        /// Event that fires whenever the <see cref="DecibelsManualReferenceLevel"/> property changes.
        /// </summary>
        public event EventHandler DecibelsManualReferenceLevelChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the value that indicates whether the <see cref="SingleData"/> is active.
        /// </summary>
        public bool IsActive => AxisSystemData?.Active ?? false;

        /// <summary>
        /// Gets/sets the associated <see cref="SingleData"/>.
        /// </summary>
        public SingleData SingleData
        {
            get => base.AxisSystemData;
            set
            {
                // Set inside the lock but used after it, so the change events are raised without
                // the write lock held.
                var baseLineModeOrApplySlowRollCompensationChanged = false;

                Lock.EnterWriteLock();
                try
                {
                    if (base.AxisSystemData != null)
                    {
                        // Handlers must be removed from the old data before the reference is
                        // replaced, or it would keep calling this dimension.
                        UnregisterBarDataEvents();
                        UnregisterPlotMeasurementEvents();
                        UnregisterPlotMeasurementDimensionEvents();
                    }

                    base.AxisSystemData = value;

                    if (base.AxisSystemData != null)
                    {
                        // Compare before copying, because the copy wipes out the difference that
                        // decides whether values must be recomputed.
                        baseLineModeOrApplySlowRollCompensationChanged = !(m_plotMeasurementDimension.BaseLineMode == base.AxisSystemData.BaselineMode);
                        m_plotMeasurementDimension.BaseLineMode = base.AxisSystemData.BaselineMode;
                        baseLineModeOrApplySlowRollCompensationChanged |=  !(m_plotMeasurementDimension.ApplySlowRollCompensation == base.AxisSystemData.ApplySlowRollCompensation);
                        m_plotMeasurementDimension.ApplySlowRollCompensation = base.AxisSystemData.ApplySlowRollCompensation;

                        RegisterBarDataEvents();

                        // Measurement events are only wired while the data is active; inactive
                        // data keeps only its baseline and slow-roll handlers.
                        if (value.Active)
                        {
                            RegisterPlotMeasurementEvents();
                            RegisterPlotMeasurementDimensionEvents();
                        }
                    }
                }
                finally
                {
                    Lock.ExitWriteLock();
                }

                // Recompute only for active data whose baseline mode or slow-roll flag really
                // changed; a plain reassignment with equal settings stays silent.
                if (value != null && value.Active && baseLineModeOrApplySlowRollCompensationChanged)
                {
                    // Info about change coming from outside but still actual data only when values are downloaded actively. 
                    NotifyValueChanging();
                    SetValueAndRange();
                    NotifyValueChanged();
                }
            }
        }

        /// <summary>
        /// Gets the AxisSystemData.
        /// </summary>
        public AxisSystemData AxisSystemData => SingleData;

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionFloat"/> used for this measurement.
        /// </summary>
        public override ISeriesDimension SeriesDimension => m_plotMeasurementDimension.SeriesDimension;

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionFloat"/> used for this measurement.
        /// </summary>
        public ISeriesDimensionFloat SeriesDimensionFloat => m_plotMeasurementDimension.SeriesDimension;

        /// <summary>
        /// Gets the corresponding valueAxis
        /// </summary>
        public override Axis Axis => m_axis;

        /// <summary>
        ///  Gets/sets the value axis on which the data dimension is shown.
        /// </summary>
        public ValueAxis ValueAxis
        {
            get => m_axis;
            set
            {
                m_axis?.RemoveValueDimension(this);
                m_axis = value; 
                m_axis?.AddValueDimension(this);
            }
        }
        
        public PhysicalQuantity PhysicalQuantity => m_plotMeasurementDimension.PhysicalQuantityInfo.PhysicalQuantity;
        
        public Unit Unit
        {
            get => m_plotMeasurementDimension.Unit;
            set
            {
                // Null is accepted without a check; a unit from another units group than the
                // physical quantity throws and leaves the stored unit unchanged.
                if (value != null && PhysicalQuantity != null && !value.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup))
                {
                    throw new InvalidOperationException($"The unit {value} can not be used for physical quantity {PhysicalQuantity}.");
                }

                // Stored even while inactive so it can be pushed to the series dimension when the
                // data becomes active.
                m_unit = value;

                // Only pushed through while active; the getter reads the measurement dimension, so
                // an inactive dimension returns the old unit.
                if (SingleData != null && SingleData.Active)
                {
                    SeriesDimensionFloat.Unit = m_unit;
                }
            }
        }

        public Rectifier Rectifier
        {
            get => m_rectifier;
            set
            {
                // As with Unit, stored locally and forwarded only while the data is active.
                m_rectifier = value;
                if (SingleData != null && SingleData.Active)
                {
                    SeriesDimensionFloat.Rectifier = m_rectifier;
                }
            }
        }

        public AngleConvention AngleConvention
        {
            get => m_angleConvention;
            set
            {
                m_angleConvention = value;
                if (SingleData != null && SingleData.Active)
                {
                    SeriesDimensionFloat.AngleConvention = m_angleConvention;
                }
            }
        }

        public ValueMode ValueMode
        {
            // Fsd when the quantity info is in full display range, otherwise engineering units.
            get => m_plotMeasurementDimension.PhysicalQuantityInfo.IsInFullDisplayRange ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            set
            {
                // Setting the current mode again does nothing and raises no event.
                if (value == ValueMode)
                {
                    return;
                }
                m_plotMeasurementDimension.PhysicalQuantityInfo.IsInFullDisplayRange = value == ValueMode.Fsd;
                NotifyValueModeChanged();
            }
        }
        
        /// <summary>
        /// Comes from the series dimension and so follows its current unit and rectifier.
        /// </summary>
        public FloatRange FullDisplayRange => SeriesDimensionFloat.FullDisplayRange;

        /// <summary>
        /// Gets the range of the values of this dimension.
        /// </summary>
        public FloatRange Range { get; }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="Value"/> and <see cref="Range"/> hold valid data
        /// </summary>
        public bool IsValidData
        {
            get => m_isValidData;
            private set
            {
                // Raises the event only on a real change, not on every recomputation.
                if (m_isValidData != value)
                {
                    m_isValidData = value;
                    NotifyIsValidDataChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value that holds the alarm limits of the measurement or null if there are none.
        /// </summary>
        public IFixedLimitsAlarm FixedLimitsAlarm { get; private set; }
        
        public int DecimalPlaces
        {
            // Passed straight through; changes reach subscribers through the series dimension's
            // DecimalPlacesChanged.
            get => SeriesDimensionFloat.DecimalPlaces;
            set => SeriesDimensionFloat.DecimalPlaces = value;
        }

        public bool UseDecibelsAutoReferenceLevel
        {
            get => m_useDecibelsAutoReferenceLevel;
            set
            {
                if (m_useDecibelsAutoReferenceLevel == value)
                {
                    return;
                }
                m_useDecibelsAutoReferenceLevel = value;
                NotifyUseDecibelsAutoReferenceLevelChanged();
            }
        }

        public float DecibelsManualReferenceLevel
        {
            get => m_decibelsManualReferenceLevel;
            set
            {
                // Equals on floats treats NaN as equal to NaN, so setting NaN again raises no
                // event, unlike a plain == check.
                if (Equals(m_decibelsManualReferenceLevel, value))
                {
                    return;
                }

                m_decibelsManualReferenceLevel = value;
                NotifyDecibelsManualReferenceLevelChanged();
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new <see cref="SingleDataDimension"/>.
        /// </summary>
        /// <param name="plotMeasurement">the measurement displayed by the dimension</param>
        /// <param name="plotMeasurementDimension">the information about the displayed measurement</param>
        public SingleDataDimension(SingleDataPlotMeasurements plotMeasurement, SingleDataPlotMeasurementDimension plotMeasurementDimension)
        {
            if (plotMeasurement == null)
            {
                throw new ArgumentNullException(nameof(plotMeasurement));
            }

            if (plotMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(plotMeasurementDimension));
            }

            m_plotMeasurement = plotMeasurement;
            m_plotMeasurementDimension = plotMeasurementDimension;
            // Starting settings come from the measurement dimension so the first activation does
            // not overwrite them with nulls.
            m_unit = m_plotMeasurementDimension.Unit;
            m_rectifier = m_plotMeasurementDimension.Rectifier;
            m_angleConvention = m_plotMeasurementDimension.AngleConvention;

            // Starts as 0..0 and is later widened in place by SetValueAndRange, so the same
            // instance is kept.
            Range = new FloatRange(0, 0);

            InitializeFixedLimitsAlarm();
            SetValueAndRange();
        }

        /// <summary>
        /// Gets the displayed <paramref name="value"/>
        /// </summary>
        /// <param name="value"></param>
        /// <returns>true if the value is valid and was written to <paramref name="value"/>, otherwise false</returns>
        public bool TryGetValue(out float value)
        {
            value = m_value;
            // NaN means there is no value, for example when the measurement has no data.
            return !float.IsNaN(value);
        }
        
        /// <inheritdoc />
        public override void HandleAxisSystemDataActiveStateChanged()
        {
            Lock.EnterWriteLock();
            try
            {
                // Local settings are pushed to the series dimension before the events are wired
                // and values read, so the first value uses them.
                if (SingleData.Active)
                {
                    m_plotMeasurementDimension.SeriesDimension.Unit = m_unit;
                    m_plotMeasurementDimension.SeriesDimension.Rectifier = m_rectifier;
                    m_plotMeasurementDimension.SeriesDimension.AngleConvention = m_angleConvention;
                    
                    RegisterPlotMeasurementEvents();
                    RegisterPlotMeasurementDimensionEvents();

                    SetValueAndRange();
                }
                else
                {
                    UnregisterPlotMeasurementEvents();
                    UnregisterPlotMeasurementDimensionEvents();
                }
                
                // The base handler is called while the write lock is still held.
                base.HandleAxisSystemDataActiveStateChanged();
            }
            finally 
            { 
                Lock.ExitWriteLock();
            }
        }

        public FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention) => m_plotMeasurementDimension.SeriesDimension.GetFullDisplayRange(unit, rectifier, angleConvention);

        public void SetRectifier(RectifierFamily rectifierFamily)
        {
            // Without a current rectifier there is nothing to find compatible rectifiers from, so
            // the call does nothing.
            if (m_rectifier == null) return;
            // If no compatible rectifier has the given family, the rectifier becomes null.
            Rectifier = m_rectifier.CompatibleRectifiers.FirstOrDefault(r => r.Family.Equals(rectifierFamily));
        }

        public bool GetBaselineDeviationValue(double index, out float value) => throw new NotSupportedException();
        public bool GetValue(double index, out float value) => throw new NotSupportedException();

        public IndexMode GetIndex(float newValue, out double index) => throw new NotSupportedException();

        /// <inheritdoc />
        public override void Dispose()
        {
            // Events are removed before base disposal; removing handlers that were never added is
            // harmless.
            UnregisterPlotMeasurementEvents();
            UnregisterPlotMeasurementDimensionEvents();
            base.Dispose();
            Lock.EnterWriteLock();
            try
            {
                // Going through the property removes this dimension from its axis.
                ValueAxis = null;
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }

        #region Private & Protected

        protected override void HandleAxisSystemDataSeriesModified()
        {
        }

        protected override void InitializeValues()
        {
        }

        protected override void ClearValues()
        {
        }

        private void InitializeFixedLimitsAlarm()
        {
            // Only amplitude measurements carry fixed-limit alarms; other types always get null.
            if (m_plotMeasurementDimension.MeasurementDataType != MeasurementDataType.Amplitude)
            {
                FixedLimitsAlarm = null;
                return;
            }


            var activeValueSeries = m_plotMeasurement.Series;

            // Null when the measurement has no active series.
            FixedLimitsAlarm = activeValueSeries?.FixedLimitsAlarm;
        }



        private void RegisterBarDataEvents()
        {
            SingleData.BaselineModeChanged += OnBarDataBaselineModeChanged;
            SingleData.ApplySlowRollCompensationChanged += OnBarDataApplySlowRollCompensationChanged;
        }

        private void UnregisterBarDataEvents()
        {
            SingleData.BaselineModeChanged -= OnBarDataBaselineModeChanged;
            SingleData.ApplySlowRollCompensationChanged -= OnBarDataApplySlowRollCompensationChanged;
        }

        private void RegisterPlotMeasurementEvents()
        {
            m_plotMeasurement.ValuesChanged += OnPlotMeasurementValuesChanged;
        }

        private void UnregisterPlotMeasurementEvents()
        {
            m_plotMeasurement.ValuesChanged -= OnPlotMeasurementValuesChanged;
        }

        
        private void RegisterPlotMeasurementDimensionEvents()
        {
            m_plotMeasurementDimension.UnitChanged += OnMeasurementInfoUnitChanged;
            m_plotMeasurementDimension.RectifierChanged += OnMeasurementInfoRectifierChanged;
            m_plotMeasurementDimension.SeriesDimension.DecimalPlacesChanged += OnSeriesDimensionDecimalPlacesChanged;
        }

        private void UnregisterPlotMeasurementDimensionEvents()
        {
            m_plotMeasurementDimension.UnitChanged -= OnMeasurementInfoUnitChanged;
            m_plotMeasurementDimension.RectifierChanged -= OnMeasurementInfoRectifierChanged;
            m_plotMeasurementDimension.SeriesDimension.DecimalPlacesChanged -= OnSeriesDimensionDecimalPlacesChanged;
        }

        private void NotifyValueModeChanged()
        {
            ValueModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyValueChanging()
        {
            ValueChanging?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyIsValidDataChanged()
        {
            IsValidDataChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyUnitChanged()
        {
            UnitChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyRectifierChanged()
        {
            RectifierChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDecimalPlacesChanged()
        {
            DecimalPlacesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyUseDecibelsAutoReferenceLevelChanged()
        {
            UseDecibelsAutoReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDecibelsManualReferenceLevelChanged()
        {
            DecibelsManualReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// Retrieves new values from the measurement data
        /// </summary>
        private void SetValueAndRange()
        {
            if (m_plotMeasurement.HasData)
            {
                // IsValidData is only updated when data is present; without data it keeps its last
                // value while the value becomes NaN.
                m_value = m_plotMeasurement.GetValue(m_plotMeasurementDimension.MeasurementDataType);
                IsValidData = m_plotMeasurement.IsValidData;

                //since a single value is also visualized with an axis we need to make sure the axis starts at 0 independent if the value is positive or negative
                Range.SetRange(Math.Min(0,m_value), Math.Max(0, m_value), true);
            }
            else
            {
                m_value = float.NaN;
            }
        }

        /// <summary>
        /// Handles the event that new data are available
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPlotMeasurementValuesChanged(object sender, EventArgs args)
        {
            // Changing, then recompute, then Changed, so listeners can hold off redrawing until
            // the new value and range are ready.
            NotifyValueChanging();
            SetValueAndRange();
            NotifyValueChanged();
        }

        /// <summary>
        /// Event handler if the Unit was changed
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">Specifies parameter information.</param>
        private void OnMeasurementInfoUnitChanged(object sender, EventArgs eventArgs)
        {
            NotifyUnitChanged();
        }

        /// <summary>
        /// Event handler if the Rectifier was changed
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">Specifies parameter information.</param>
        private void OnMeasurementInfoRectifierChanged(object sender, EventArgs eventArgs)
        {
            NotifyRectifierChanged();
        }

        /// <summary>
        /// Handles the <see cref="ISeriesDimensionFloat.DecimalPlacesChanged"/> event of provided <see cref="ISeriesDimensionFloat"/>.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">Provides data for the <see cref="EventArgs"/> enents.</param>
        private void OnSeriesDimensionDecimalPlacesChanged(object sender, EventArgs eventArgs)
        {
            NotifyDecimalPlacesChanged();
        }
        
        /// <summary>
        /// Responds to changes of the parent's <see cref="AxisSystemData.BaselineMode"/> property.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The event arguments.</param>
        private void OnBarDataBaselineModeChanged(AxisSystemData sender, EventArgs args)
        {
            // Keeps the measurement dimension in step with the data but does not recompute the
            // value.
            m_plotMeasurementDimension.BaseLineMode = SingleData.BaselineMode;
        }

        /// <summary>
        /// Responds to changes of the parent's <see cref="AxisSystemData.ApplySlowRollCompensation"/> property.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="args">The event arguments.</param>
        private void OnBarDataApplySlowRollCompensationChanged(AxisSystemData sender, EventArgs args)
        {
            m_plotMeasurementDimension.ApplySlowRollCompensation = SingleData.ApplySlowRollCompensation;
        }

        #endregion
    }
}
