using System;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Defines a data dimension that is connected to FS1000 machine status data.
    /// </summary>
    public class MachineDataDimension : AxisSystemDataDimension<MachineData>, IValueDimension
    {
        #region Fields

        /// <summary>
        /// Axis on which the dimension is applied on
        /// </summary>
        private ValueAxis m_axis;

        /// <summary>
        /// The range with potentially min, max and avg values of the measurement
        /// </summary>
        private readonly FloatRange m_range;

        /// <summary>
        /// Kept as a fixed NaN range; nothing in this class writes to it, so callers always see an
        /// undefined display range.
        /// </summary>
        private readonly FloatRange m_fullDisplayRange;

        #endregion

        #region Events

        /// <summary>
        /// Event that fires whenever the unit has changed.
        /// </summary>
        public event System.EventHandler UnitChanged;

        /// <summary>
        /// Event that fires whenever the rectifier has changed.
        /// </summary>
        public event System.EventHandler RectifierChanged;

        /// <summary>
        /// Event that fires whenever the angle convention has changed.
        /// </summary>
        public event System.EventHandler AngleConventionChanged;

        /// <summary>
        /// Event that fires whenever the value mode has changed.
        /// </summary>
        public event EventHandler ValueModeChanged;

        /// <summary>
        /// Event that fires whenever the <see cref="ISeriesDimension" />.<see cref="ISeriesDimension.IsModified" /> property changed.
        /// </summary>
        public event EventHandler SeriesModified;

        /// <summary>
        /// Event that fires whenever the <see cref="ISeriesDimensionFloat" />>.<see cref="ISeriesDimensionFloat.DecimalPlaces" /> property changed.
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
        /// Gets the value that indicates whether the <see cref="MachineData"/> is active.
        /// </summary>
        public bool IsActive => AxisSystemData?.Active ?? false;

        /// <summary>
        /// Gets the AxisSystemData.
        /// </summary>
        public AxisSystemData AxisSystemData => MachineData;
        
        /// <summary>
        /// Machine data has no series dimension, so callers must handle null here.
        /// </summary>
        public override ISeriesDimension SeriesDimension => null;

        /// <summary>
        /// Gets the corresponding valueAxis
        /// </summary>
        public override Axis Axis => m_axis;

        /// <summary>
        /// Machine data carries no physical quantity; unit checks that depend on it do not apply to
        /// this dimension.
        /// </summary>
        public PhysicalQuantity PhysicalQuantity => null;

        public FloatRange FullDisplayRange => m_fullDisplayRange;

        /// <summary>
        /// Unit, rectifier and angle convention read as null and ignore writes, so the matching
        /// change events are never raised here.
        /// </summary>
        public Unit Unit
        {
            get => null;
            set { }
        }

        public Rectifier Rectifier
        {
            get => null;
            set { }
        }

        public AngleConvention AngleConvention
        {
            get => null;
            set { }
        }

        /// <summary>
        /// Gets the range of the values of this dimension.
        /// </summary>
        public FloatRange Range => m_range;

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionFloat"/> used for machine data.
        /// </summary>

        public ISeriesDimensionFloat SeriesDimensionFloat => null;

        /// <summary>
        /// Always engineering units; setting another mode has no effect and raises no
        /// ValueModeChanged.
        /// </summary>
        public ValueMode ValueMode
        {
            get => ValueMode.EngineeringUnits;
            set {}
        }

        /// <summary>
        /// Reading throws while writing is ignored, so code that copies settings between dimensions
        /// must not read this property.
        /// </summary>
        public int DecimalPlaces
        {
            get => throw new NotSupportedException();
            set {}
        }

        /// <summary>
        /// Decibel settings throw on both read and write for machine data.
        /// </summary>
        public bool UseDecibelsAutoReferenceLevel
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public float DecibelsManualReferenceLevel
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        /// <summary>
        ///  Gets/sets the value axis on which the data dimension is shown.
        /// </summary>
        public ValueAxis ValueAxis
        {
            get => m_axis;
            set
            {
                // Detach from the old axis before switching so the dimension is never registered
                // on two axes at once.
                m_axis?.RemoveValueDimension(this);
                m_axis = value;
                m_axis?.AddValueDimension(this);
            }
        }
        
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineDataDimension"/> class.
        /// </summary>
        public MachineDataDimension()
        {
            // NaN bounds mark the range as having no values, as opposed to a real 0..0 range.
            m_range = new FloatRange(float.NaN, float.NaN);
            m_fullDisplayRange = new FloatRange(float.NaN, float.NaN);
        }

        public override SeriesDimensionType SeriesDimensionType => SeriesDimensionType.Machine;

        /// <summary>
        /// Gets/Sets the associated <see cref="MachineData"/>.
        /// </summary>
        public MachineData MachineData
        {
            get => base.AxisSystemData;
            set
            {
                // The base data is replaced under the write lock so readers never see a
                // half-switched data reference.
                Lock.EnterWriteLock();
                try
                {
                    base.AxisSystemData = value;
                }
                finally
                {
                    Lock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Gets the predefined range for a certain unit, rectifier and angle convention. Overload method with no parameter reset to default mechanical.
        /// </summary>
        /// <param name="unit">The unit for which the range is returned.</param>
        /// <param name="rectifier">The rectifier for which the range is returned.</param>
        /// <param name="angleConvention">The rectifier for which the range is returned.</param>
        /// <returns>The predefined range.</returns>
        /// <exception cref="T:System.ArgumentException">If the unit and rectifier are incompatible.</exception>
        public FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention) => throw new NotSupportedException();

        /// <summary>
        /// Sets the default <see cref="Rectifier"/>.
        /// </summary>
        /// <param name="rectifierFamily">The rectifier family.</param>
        public void SetRectifier(RectifierFamily rectifierFamily) => throw new NotSupportedException();
        
        /// <inheritdoc />
        public bool GetBaselineDeviationValue(double index, out float value) => throw new NotSupportedException();

        /// <inheritdoc />
        public bool GetValue(double index, out float value) => throw new NotSupportedException();

        /// <inheritdoc />
        public IndexMode GetIndex(float newValue, out double index) => throw new NotSupportedException();

        #region Private & Protected

        /// <summary>
        /// Machine data keeps no cached values, so series changes, initialisation and clearing need
        /// no work.
        /// </summary>
        protected override void HandleAxisSystemDataSeriesModified()
        {
        }

        protected override void InitializeValues()
        {
        }

        protected override void ClearValues()
        {
        }
        #endregion
    }
}
