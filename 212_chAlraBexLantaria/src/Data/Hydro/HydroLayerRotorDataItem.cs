using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ProtoBuf;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Represents a rotor data item
    /// </summary>
    [ProtoContract]
    public class HydroLayerRotorDataItem : HydroDynamicDataItem, IHydroRotorDataItem
    {
        #region Fields

        /// <summary>
        /// Nullable so a missing speed can be told apart from a measured zero; IsSpeedAvailable and
        /// Speed depend on this difference.
        /// </summary>
        [ProtoMember(1)]
        private float? m_speed;

        /// <summary>
        /// The pole values.
        /// </summary>
        [ProtoMember(2)]
        private readonly Int32[] m_poleValues;

        /// <summary>
        /// The minimum gap values
        /// </summary>
        [ProtoMember(3)]
        private readonly float[] m_minGapValues;

        /// <summary>
        /// The <see cref="SeverityLevel"/> associated with <see cref="m_minGapValues"/>.
        /// </summary>
        [ProtoMember(4)]
        private readonly SeverityLevel[] m_severities;

        /// <summary>
        /// The minimum gap value.
        /// </summary>
        [ProtoMember(5)]
        private readonly float m_minimumGapValue;

        /// <summary>
        /// The minimum gap value angle.
        /// </summary>
        [ProtoMember(6)]
        private readonly float m_minimumGapValueAngle;

        /// <summary>
        /// The minimum gap value pole number.
        /// </summary>
        [ProtoMember(7)]
        private readonly int m_minimumGapValuePoleNumber;

        /// <summary>
        /// The maximum gap value.
        /// </summary>
        [ProtoMember(8)]
        private readonly float m_maximumGapValue;

        /// <summary>
        /// The maximum gap value angle.
        /// </summary>
        [ProtoMember(9)]
        private readonly float m_maximumGapValueAngle;

        /// <summary>
        /// The maximum gap value pole number.
        /// </summary>
        [ProtoMember(10)]
        private readonly int m_maximumGapValuePoleNumber;

        /// <summary>
        /// The average gap value.
        /// </summary>
        [ProtoMember(11)]
        private readonly float m_averageGapValue;

        /// <summary>
        /// The rotor eccentricity.
        /// </summary>
        [ProtoMember(12)]
        private readonly LantariaPolarValue m_rotorEccentricity;

        /// <summary>
        /// The rotor ellipticity.
        /// </summary>
        [ProtoMember(13)]
        private readonly LantariaPolarValue m_rotorEllipticity;

        /// <summary>
        /// The rotor roundness value.
        /// </summary>
        [ProtoMember(14)]
        private readonly float m_rotorRoundnessValue;

        /// <summary>
        /// The angleValues.
        /// </summary>
        [ProtoIgnore]
        private float[] m_angleValues;

        /// <summary>
        /// The <see cref="HydroRotorDataEntity"/>.
        /// </summary>
        [ProtoIgnore]
        HydroRotorDataEntity m_configuration;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="T:DataType"/> of the data item.
        /// </summary>
        /// <value>
        /// A <see cref="T:DataType"/>.
        /// </value>
        public override DataType DataType
        {
            get { return DataType.Rotor; }
        }

        /// <summary>
        /// Gets the HydroDataType.
        /// </summary>
        /// <value>
        /// the Hydro Data Type.
        /// </value>
        public override HydroDataType HydroDataType
        {
            get { return HydroDataType.LayerRotorData; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="ILantariaMeasurementDataItem"/> holds valid measurement data.
        /// </summary>
        /// <value>
        /// True if the item holds measurement; otherwise, false.
        /// </value>
        public override bool HasMeasurement
        {
            get
            {
                // A measurement counts as present only when the min-gap array is non-null; the
                // pole and severity arrays are not checked.
                return m_minGapValues != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the speed is available.
        /// </summary>
        /// <value>
        /// True if the speed value is available; otherwise, false.
        /// </value>
        public override bool IsSpeedAvailable
        {
            // Overrides the base, which always returns false, so this item reports speed only when
            // one was supplied.
            get { return this.m_speed.HasValue; }
        }

        /// <summary>
        /// Gets the speed value.
        /// </summary>
        /// <value>
        /// The speed value.
        /// </value>
        public override float Speed
        {
            get { return this.m_speed ?? 0; }
        }

        /// <summary>
        /// Assigning a rotor entity of another type through the interface stores null, because the
        /// as-cast fails without throwing.
        /// </summary>
        IRotorDataEntity ILantariaRotorDataItem.Configuration
        {
            get
            {
                return this.Configuration;
            }
            set
            {
                // A non-HydroRotorDataEntity value quietly clears the configuration.
                this.Configuration = value as HydroRotorDataEntity;
            }
        }

        /// <summary>
        /// Gets the <see cref="HydroRotorDataEntity"/>.
        /// </summary>
        /// <value>
        /// A <see cref="HydroRotorDataEntity"/>.
        /// </value>
        public HydroRotorDataEntity Configuration
        {
            get
            {
                return m_configuration;
            }
            set
            {
                m_configuration = value;
            }
        }

        /// <summary>
        /// Gets the time (in seconds) values.
        /// </summary>
        /// <value>
        /// An array of <see cref="float"/> representing the time in seconds.
        /// </value>
        public float[] TimeValues
        {
            get
            {
                // An item built without settings gives null, as GetTimeValues does.
                return SamplingSettings == null ? null : GetTimeValues(SamplingSettings.Mode);
            }
        }

        /// <summary>
        /// Gets the step boundary values based on the <see cref="TimeValues"/>.
        /// </summary>
        public float[] StepBoundaryTimeValues
        {
            get
            {
                // Calls GetTimeValues, not GetStepBoundaryTimeValues; both give null for this
                // type.
                return SamplingSettings == null ? null : GetTimeValues(SamplingSettings.Mode);
            }
        }


        /// <summary>
        /// Gets the angle (in rad) values.
        /// </summary>
        /// <value>
        /// An array of <see cref="float"/> representing the angles in rad.
        /// </value>
        public float[] AngleValues
        {
            get
            {
                // Computed once and cached; later changes to Configuration are not reflected after
                // the first read.
                if (m_angleValues == null)
                {
                    // Needs Configuration with a HydroProcessingBlockBase processing block and
                    // non-null PoleValues; otherwise it throws.
                    m_angleValues = GetAngleValues();
                }
                return m_angleValues;
            }
        }


        /// <summary>
        /// Gets the size (in bytes) of the payload.
        /// </summary>
        /// <value>
        /// The number of bytes.
        /// </value>
        public override long DataSize
        {
            get
            {
                // With a measurement, PoleValues and Severities must also be non-null or this
                // throws. Example: 4 poles, 4 gaps, 4 severities and a speed give 16 + 16 + 4 + 5
                // + 48 = 89 bytes, plus the base. Without a measurement only 1 byte is added.
                return (this.HasMeasurement ? this.MinGapValues.Length * sizeof(float) +
                    this.PoleValues.Length * sizeof(int) +
                    this.Severities.Length * sizeof(byte) +
                    (m_speed.HasValue ? sizeof(byte) + sizeof(float) : sizeof(byte))
                    + sizeof(float) * 12 : sizeof(byte)) + base.DataSize;
            }
        }

        /// <summary>
        /// Gets the pole values.
        /// </summary>
        public Int32[] PoleValues
        {
            get { return m_poleValues; }
        }

        /// <summary>
        /// Gets the minimum gap values.
        /// </summary>
        public float[] MinGapValues
        {
            get { return m_minGapValues; }
        }

        /// <summary>
        /// Gets the severity associated with <see cref="MinGapValues"/>
        /// </summary>
        public SeverityLevel[] Severities
        {
            get { return m_severities; }
        }

        /// <summary>
        /// Gets the minimum gap value.
        /// </summary>
        public float MinimumGapValue
        {
            get { return m_minimumGapValue; }
        }

        /// <summary>
        /// Gets the minimum gap value angle.
        /// </summary>
        public float MinimumGapValueAngle
        {
            get { return m_minimumGapValueAngle; }
        }

        /// <summary>
        /// Gets the minimum gap value pole number.
        /// </summary>
        public int MinimumGapValuePoleNumber
        {
            get { return m_minimumGapValuePoleNumber; }
        }

        /// <summary>
        /// Gets the maximum gap value.
        /// </summary>
        public float MaximumGapValue
        {
            get { return m_maximumGapValue; }
        }

        /// <summary>
        /// Gets the maximum gap value angle.
        /// </summary>
        public float MaximumGapValueAngle
        {
            get { return m_maximumGapValueAngle; }
        }

        /// <summary>
        /// Gets the maximum gap value pole number.
        /// </summary>
        public int MaximumGapValuePoleNumber
        {
            get { return m_maximumGapValuePoleNumber; }
        }

        /// <summary>
        /// Gets the average gap value.
        /// </summary>
        public float AverageGapValue
        {
            get { return m_averageGapValue; }
        }

        /// <summary>
        /// Gets the rotor eccentricity.
        /// </summary>
        public LantariaPolarValue RotorEccentricity
        {
            get { return m_rotorEccentricity; }
        }

        /// <summary>
        /// Gets the rotor ellipticity.
        /// </summary>
        public LantariaPolarValue RotorEllipticity
        {
            get { return m_rotorEllipticity; }
        }

        /// <summary>
        /// Gets the rotor roundness value.
        /// </summary>
        public float RotorRoundnessValue
        {
            get { return m_rotorRoundnessValue; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroLayerRotorDataItem"/> class.
        /// </summary>
        /// <param name="identifier">
        /// The <see cref="ILantariaDataEntityIdentifier"/> of the parent data entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        /// <param name="dataFlags">
        /// The <see cref="DataFlags"/> qualifying the quality of the measurement.
        /// </param>
        /// <param name="minGapValues">
        /// The minimum gap value.
        /// </param>
        /// <param name="poleValues">
        /// The pole value.
        /// </param>
        /// <param name="severities">
        /// Array of <see cref="SeverityLevel"/>.
        /// </param>
        /// <param name="minimumGapValue">
        /// The minimum gap value.
        /// </param>
        /// <param name="minimumGapValueAngle">
        /// The minimum gap value angle.
        /// </param>
        /// <param name="minimumGapValuePoleNumber">
        /// The minimum gap value pole number.
        /// </param>
        /// <param name="maximumGapValue">
        /// The maximum gap value.
        /// </param>
        /// <param name="maximumGapValueAngle">
        /// The maximum gap value angle.
        /// </param>
        /// <param name="maximumGapValuePoleNumber">
        /// The maximum gap value pole number.
        /// </param>
        /// <param name="averageGapValue">
        /// The average gap value.
        /// </param>
        /// <param name="speed">
        /// The speed value.
        /// </param>
        /// <param name="rotorEccentricity">
        /// The rotor eccentricity.
        /// </param>
        /// <param name="rotorEllipticity">
        /// The rotor ellipticity.
        /// </param>
        /// <param name="rotorRoundnessValue">
        /// The rotor roundness value.
        /// </param>
        /// <param name="samplingSettings"> The <see cref="HydroSamplingSettings"/>.</param>
        public HydroLayerRotorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags dataFlags, HydroSamplingSettings samplingSettings,
            float[] minGapValues, Int32[] poleValues, SeverityLevel[] severities, float? speed, float minimumGapValue, float minimumGapValueAngle,
            int minimumGapValuePoleNumber, float maximumGapValue, float maximumGapValueAngle, int maximumGapValuePoleNumber, float averageGapValue,
            float rotorRoundnessValue, LantariaPolarValue rotorEccentricity, LantariaPolarValue rotorEllipticity)
            : base(identifier, timeStamp, dataFlags, samplingSettings)
        {
            // Arrays are stored by reference; the caller should not change them afterwards,
            // because the cached angles and sizes would go stale.
            m_minGapValues = minGapValues;
            m_poleValues = poleValues;
            m_severities = severities;
            m_minimumGapValue = minimumGapValue;
            m_minimumGapValueAngle = minimumGapValueAngle;
            m_minimumGapValuePoleNumber = minimumGapValuePoleNumber;
            m_maximumGapValue = maximumGapValue;
            m_maximumGapValueAngle = maximumGapValueAngle;
            m_maximumGapValuePoleNumber = maximumGapValuePoleNumber;
            m_averageGapValue = averageGapValue;
            m_rotorRoundnessValue = rotorRoundnessValue;
            m_rotorEccentricity = rotorEccentricity;
            m_rotorEllipticity = rotorEllipticity;
            m_speed = speed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroLayerRotorDataItem"/> class.
        /// </summary>
        /// <param name="entity">
        /// The <see cref="HydroRotorDataEntity"/> of the parent data entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        /// <param name="dataFlags">
        /// The <see cref="DataFlags"/> qualifying the quality of the measurement.
        /// </param>
        /// <param name="minGapValues">
        /// The minimum gap value.
        /// </param>
        /// <param name="poleValues">
        /// The pole value.
        /// </param>
        /// <param name="severities">
        /// Array of <see cref="SeverityLevel"/>.
        /// </param>
        /// <param name="minimumGapValue">
        /// The minimum gap value.
        /// </param>
        /// <param name="minimumGapValueAngle">
        /// The minimum gap value angle.
        /// </param>
        /// <param name="minimumGapValuePoleNumber">
        /// The minimum gap value pole number.
        /// </param>
        /// <param name="maximumGapValue">
        /// The maximum gap value.
        /// </param>
        /// <param name="maximumGapValueAngle">
        /// The maximum gap value angle.
        /// </param>
        /// <param name="maximumGapValuePoleNumber">
        /// The maximum gap value pole number.
        /// </param>
        /// <param name="averageGapValue">
        /// The average gap value.
        /// </param>
        /// <param name="speed">
        /// The speed value.
        /// </param>
        /// <param name="rotorEccentricity">
        /// The rotor eccentricity.
        /// </param>
        /// <param name="rotorEllipticity">
        /// The rotor ellipticity.
        /// </param>
        /// <param name="rotorRoundnessValue">
        /// The rotor roundness value.
        /// </param>
        /// <param name="samplingSettings">The <see cref="HydroSamplingSettings"/>. </param>
        public HydroLayerRotorDataItem(HydroRotorDataEntity entity, DateTime timeStamp, DataFlags dataFlags, HydroSamplingSettings samplingSettings, float[] minGapValues,
            Int32[] poleValues, SeverityLevel[] severities, float? speed, float minimumGapValue, float minimumGapValueAngle, int minimumGapValuePoleNumber,
            float maximumGapValue, float maximumGapValueAngle, int maximumGapValuePoleNumber, float averageGapValue, float rotorRoundnessValue, LantariaPolarValue rotorEccentricity,
            LantariaPolarValue rotorEllipticity)
            : this(entity.Identifier, timeStamp, dataFlags, samplingSettings, minGapValues, poleValues, severities, speed, minimumGapValue, minimumGapValueAngle, minimumGapValuePoleNumber, maximumGapValue, maximumGapValueAngle, maximumGapValuePoleNumber, averageGapValue,
            rotorRoundnessValue, rotorEccentricity, rotorEllipticity)
        {
            // Identifier is taken from the entity first, so a null entity throws before
            // Configuration is set.
            this.Configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroLayerRotorDataItem"/> class.
        /// </summary>
        /// <param name="entity">
        /// The <see cref="HydroRotorDataEntity"/> of the parent data entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        public HydroLayerRotorDataItem(HydroRotorDataEntity entity, DateTime timeStamp)
            : this(entity.Identifier, timeStamp, DataFlags.None, null, null, null, null, null, 0F, 0F, -1, 0F, 0F, -1, 0F, 0F,
            new LantariaPolarValue(), new LantariaPolarValue())
        {
            // Empty item: no arrays and no speed, so HasMeasurement is false, and pole numbers are
            // -1 to mark that there is no extreme.
            this.Configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroLayerRotorDataItem"/> class.
        /// </summary>
        public HydroLayerRotorDataItem() { }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether values can be provided for the specified sampling mode.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>
        /// Always false.
        /// </returns>
        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            // Profile data here is indexed by pole, not by time, so no time axis can be given for
            // any mode.
            return false;
        }

        /// <summary>
        /// Gets time/angle values for this item (profiling data).
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>
        /// Always null.
        /// </returns>
        public float[] GetTimeValues(SamplingMode samplingMode)
        {            
            return null;
        }

        /// <summary>
        /// Gets the step boundary time values based on the <see cref="SamplingMode"/>.
        /// </summary>
        /// <param name="samplingMode">
        /// The sampling mode.
        /// </param>
        /// <returns>
        /// Always null.
        /// </returns>
        public float[] GetStepBoundaryTimeValues(SamplingMode samplingMode)
        {
            return null;
        }


        /// <summary>
        /// Retrieves the associated <see cref="IProtoDataEntity{TTag}"/> when available; otherwise null
        /// </summary>
        /// <typeparam name="T">
        /// Expected type of <see cref="IProtoDataEntity{TTag}"/>
        /// </typeparam>
        protected override T GetConfiguration<T>()
        {
            // Yields null when T does not match the stored entity type, rather than throwing.
            return this.Configuration as T;
        }

        /// <summary>
        /// Sets the <see cref="IProtoDataEntity{TTag}"/> on this item.
        /// </summary>
        /// <typeparam name="T">
        /// Expected type of <see cref="IProtoDataEntity{TTag}"/>
        /// </typeparam>
        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration of another type sets the property to null.
            this.Configuration = configuration as HydroRotorDataEntity;
        }

        /// <summary>
        /// Gets the array of angle values.
        /// </summary>
        /// <returns>An array of Pole Angle</returns>
        private float[] GetAngleValues()
        {
            // A direct cast, so a processing block of any other type throws InvalidCastException.
            HydroProcessingBlockBase blocConfiguration = (HydroProcessingBlockBase)this.Configuration.ProcessingBlock;
            int poleCount = blocConfiguration.PoleCount;
            // Even angular spacing between poles. For example, 12 poles give 2π/12 ≈ 0.5236 rad.
            float deltaAngle = 2F * (float)(Math.PI) / poleCount;
            if (blocConfiguration.NumerotationDirection == RotationDirection.CounterClockwise)
            {
                // Anticlockwise numbering walks the poles the other way, so the step is negated.
                deltaAngle = -deltaAngle;
            }

            // The stored angle is shifted back by π/2 into the frame used by the calculation; the
            // shift is undone after the calculation.
            float angleFirstPoleAngleValue = (MinimumGapValueAngle - (float)(Math.PI) / 2F);
            // Steps back from the min-gap pole to pole 1. Example: min gap on pole 3 at π/2 with a
            // step of 0.5236 gives 0 − 2·0.5236 = −1.047.
            angleFirstPoleAngleValue = angleFirstPoleAngleValue - ((MinimumGapValuePoleNumber - 1) * deltaAngle);

            // The π/2 offset is added back and the result is wrapped with %, which in C# keeps the
            // sign, so negative angles stay negative rather than landing in [0, 2π).
            var angleValues = HydroMath.CalculateSignatureDataItemConfigurationAngleValues(
                                    blocConfiguration,
                                    PoleValues,
                                    angleFirstPoleAngleValue).Select(a => (a + (float)Math.PI / 2F) % ((float)Math.PI * 2F)).ToArray();

            return angleValues;
        }

        #endregion
    }
}
