namespace ch.AlraBex.Lantaria.Data.Dms
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
    using ch.AlraBex.Lantaria.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ProtoBuf;
    using System;
    using System.Linq;

    /// <summary>
    /// Implementation of the <see cref="ILantariaFilteredOrbitDataItem" /> interface.
    /// </summary>
    [ProtoContract]
    public sealed class DmsFilteredOrbitDataItem : DmsDynamicDataItem, ILantariaFilteredOrbitDataItem
    {


        /// <summary>
        /// Two floats of four bytes each, added only when there is a measurement.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = 2 * sizeof(float);

        private const int SERIALIZATION_BASE_SIZE = 20;

        /// <summary>
        /// Flag indicating whether the orbit contains valid measurement data.
        /// </summary>
        [ProtoMember(1)]
        private readonly bool _hasMeasurement;

        /// <summary>
        /// Amplitude of the orbit in the X direction.
        /// </summary>
        [ProtoMember(2)]
        private readonly float _xAmplitude;

        /// <summary>
        /// Phase of the orbit in X direction in radiants.
        /// </summary>
        [ProtoMember(3)]
        private readonly float _xPhase;

        /// <summary>
        /// Amplitude of the orbit in the Y direction.
        /// </summary>
        [ProtoMember(4)]
        private readonly float _yAmplitude;

        /// <summary>
        /// Phase of the orbit in Y direction in radiants.
        /// </summary>
        [ProtoMember(5)]
        private readonly float _yPhase;

        /// <summary>
        /// Flag indicating whether a speed value is available or only a speed warning.
        /// </summary>
        [ProtoMember(6)]
        private readonly bool _hasSpeed;

        /// <summary>
        /// Speed of the rotating machine.
        /// </summary>
        [ProtoMember(7)]
        private readonly float _speed;

        /// <summary>
        /// Flags indicating some issues or state information about the orbit.
        /// </summary>
        [ProtoMember(8)]
        private readonly DmsDataFlags _flags;

        /// <summary>
        /// The dynamic configuration.
        /// </summary>
        [ProtoIgnore]
        private IDmsFilteredOrbitDataEntity _configuration;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFilteredOrbitDataItem"/> class.
        /// </summary>
        /// <param name="identifier">Identifier containing all information to properly identify this data updated.</param>
        /// <param name="timeStamp">Timestamp of the orbit measurement (end).</param>
        /// <param name="hasMeasurement">Flag indicating whether this orbit contains valid measurement data.</param>
        /// <param name="xAmplitude">Amplitude of the orbit in the X direction.</param>
        /// <param name="xPhase">Phase of the orbit in X direction in radiants.</param>
        /// <param name="yAmplitude">Amplitude of the orbit in the Y direction.</param>
        /// <param name="yPhase">Phase of the orbit in Y direction in radiants.</param>
        /// <param name="speed">Speed of the rotating machine.</param>
        /// <param name="flags">Flags indicating some issues or state information about the orbit.</param>
        private DmsFilteredOrbitDataItem
        (ILantariaDataEntityIdentifier identifier, DateTime timeStamp, bool hasMeasurement, float xAmplitude, float xPhase,
            float yAmplitude, float yPhase, float? speed, DmsDataFlags flags)
            : base(identifier, timeStamp)
        {
            _hasMeasurement = hasMeasurement;
            _xAmplitude = xAmplitude;
            _yAmplitude = yAmplitude;
            _xPhase = xPhase;
            _yPhase = yPhase;
            _hasSpeed = speed.HasValue;
            // Zero stands in when there is no speed; readers must check IsSpeedAvailable first,
            // because Speed returns this value unguarded.
            _speed = speed ?? 0; // Initialization, but never used since _hasSpeed set to false if there is no speed.
            _flags = flags;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFilteredOrbitDataItem" /> class.
        /// </summary>
        /// <param name="entity">Entity that is associated to the orbit data item being constructed.</param>
        /// <param name="timeStamp">Timestamp of the orbit measurement (end).</param>
        /// <param name="hasMeasurement">Flag indicating whether this orbit contains valid measurement data.</param>
        /// <param name="xAmplitude">Amplitude of the orbit in the X direction.</param>
        /// <param name="xPhase">Phase of the orbit in X direction in radiants.</param>
        /// <param name="yAmplitude">Amplitude of the orbit in the Y direction.</param>
        /// <param name="yPhase">Phase of the orbit in Y direction in radiants.</param>
        /// <param name="speed">Speed of the rotating machine.</param>
        /// <param name="flags">Flags indicating some issues or state information about the orbit.</param>
        public DmsFilteredOrbitDataItem
            (IDmsFilteredOrbitDataEntity entity, DateTime timeStamp, bool hasMeasurement, float xAmplitude,
                float xPhase, float yAmplitude, float yPhase, float? speed, DmsDataFlags flags)
            : this(entity.Identifier, timeStamp, hasMeasurement, xAmplitude, xPhase, yAmplitude, yPhase, speed, flags)
        {
            _configuration = entity;
        }

        // parameterless constructor for serializer
        public DmsFilteredOrbitDataItem()
        {
        }
        #endregion Construction

        #region Public properties
        public override DataType DataType => DataType.Orbit;

        //
        // ILantariaPrimaryDynamicDataItem
        //
        public override bool HasMeasurement => _hasMeasurement;

        #endregion

        #region Public methods
        //
        // ILantariaFilteredOrbitDataItem
        //

        /// <summary>
        /// Calculates the measured values points of X and Y based on the filter settings.
        /// </summary>
        /// <returns>
        /// The measured values points of X and Y.
        /// -> <see cref="LantariaCartesianValue"/> 
        /// </returns>
        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            // Throws if no configuration has been set, as after deserialization.
            var xVectorAngle = _configuration.XSensorOrientation;
            var yVectorAngle = _configuration.YSensorOrientation;
            return LantariaMath.CalculateToCartesian(this.XMeasuredValues, xVectorAngle, this.YMeasuredValues, yVectorAngle);
        }

        #endregion

        public float XAmplitude
        {
            get
            {
                // Without a measurement the amplitude and phase getters report 0, while
                // XMeasuredValues and YMeasuredValues read the raw fields.
                if(_hasMeasurement == false)
                {
                    return 0.0f;
                }
                return _xAmplitude;
            }
        }
        public float XPhase
        {
            get
            {
                if (_hasMeasurement == false)
                {
                    return 0.0f;
                }
                return _xPhase;
            }
        }
        public float YAmplitude
        {
            get
            {
                if (_hasMeasurement == false)
                {
                    return 0.0f;
                }
                return _yAmplitude;
            }
        }
        public float YPhase
        {
            get
            {
                if (_hasMeasurement == false)
                {
                    return 0.0f;
                }
                return _yPhase;
            }
        }

        public override bool IsSpeedAvailable => _hasSpeed;
        public override float Speed => _speed;
        public override DmsDataFlags Flags => _flags;
        
        /// <summary>
        /// A fixed 20-byte base plus 8 bytes of data when measured, for example 28 bytes versus 20.
        /// </summary>
        public override long DataSize => _hasMeasurement ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;
        
        #region ILantariaFilteredOrbitDataItem Members

        /// <summary>
        /// Gets or sets the configuration of the given orbit data item.
        /// </summary>
        public IFilteredOrbitDataEntity Configuration
        {
            get { return GetConfiguration<IFilteredOrbitDataEntity>(); }
            set { SetConfiguration(value); }
        }

        /// <summary>
        /// Gets or sets the orbit configuration of the given orbit data item.
        /// </summary>
        IOrbitDataEntity ILantariaOrbitDataItem.Configuration
        {
            // Reads through the filtered-orbit type, so any entity that is not an
            // IDmsFilteredOrbitDataEntity reads back as null.
            get { return GetConfiguration<IFilteredOrbitDataEntity>(); }
            set { SetConfiguration(value); }
        }

        /// <summary>
        /// Gets the point count per orbit that is stored in the configuration.
        /// </summary>
        public int PointCount => ((IOrbitDataEntity)_configuration)?.PointCount ?? 0;

        /// <summary>
        /// Throws when there is no configuration, and every derived value goes through it.
        /// </summary>
        public override ISamplingSettings SamplingSettings => _configuration.Sampling;

        public override PhysicalValue SamplingRate
        {
            get
            {
                // A rate in Hertz only makes sense for linear sampling, so other modes give null.
                if(HasMeasurement == false || this.SamplingSettings.Mode != SamplingMode.FixedFrequency)
                {
                    return null;
                }
                return new PhysicalValue(this.SamplingSettings.Rate,
                                SystemUnitsProvider.Units.Hertz, true);
            }
        }


        public float[] XMeasuredValues
        {
            get
            {
                // Speed is passed to the frequency lookup even when unavailable, in which case it
                // is 0.
                return LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode,
                    PointCount,
                    TimeValues,
                    IsSpeedAvailable, Speed,
                    _xAmplitude, _xPhase,
                    _configuration.GetXVectorFrequency(Speed),
                    _configuration.XVector.MeasuredDataRectifier,
                    _configuration.XVector.PhaseMeasuredDataRectifier);
            }
        }

        public float[] YMeasuredValues
        {
            get
            {
                return LantariaMath.ComputeOrbitAmplitudesValues(SamplingSettings.Mode,
                    PointCount,
                    TimeValues,
                    IsSpeedAvailable, Speed,
                    _yAmplitude, _yPhase,
                    _configuration.GetYVectorFrequency(Speed), 
                    _configuration.YVector.MeasuredDataRectifier, 
                    _configuration.YVector.PhaseMeasuredDataRectifier);
            }
        }

        public float[] TimeValues => GetTimeValues(SamplingSettings.Mode);

        /// <summary>
        /// The last point is the reference, so the time values are measured back from the orbit
        /// end.
        /// </summary>
        public int SynchronizationIndex => this.PointCount - 1;

        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, this.PointCount, this.SamplingSettings,
                this.SynchronizationIndex, this.IsSpeedAvailable ? Speed : null, 0.0f);
        }

        public bool CanGetTimeValues(SamplingMode samplingMode)
        {
            if (this.HasMeasurement == false)
            {
                return false;
            }

            if (this.SamplingSettings.Mode == samplingMode)
            {
                return true;
            }

            // The speed is needed, to convert from time to revolution and from revolution to time.
            if (this.IsSpeedAvailable == false || this.Speed.Equals(0.0f))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Helpers

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            _configuration = configuration as IDmsFilteredOrbitDataEntity;
        }
        #endregion
    }
}
