namespace ch.AlraBex.Lantaria.Data.Dms
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ProtoBuf;
    using System;

    /// <summary>
    /// Implementation of the <see cref="ILantariaFrequencyLineDataItem" /> interface.
    /// </summary>
    [ProtoContract]
    public sealed class DmsFrequencyLineDataItem : DmsStaticDataItem,ILantariaFrequencyLineDataItem
    {
        /// <summary>
        /// Two floats of four bytes each, counted only when a value is present.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = 2 * sizeof(float);

        private const int SERIALIZATION_BASE_SIZE = 20;

        /// <summary>
        /// Flag indicating whether the FrequencyLine value contains valid measurement data.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaFrequencyLineValue? m_value;

        /// <summary>
        /// The frequency-line configuration.
        /// </summary>
        [ProtoIgnore]
        private IDmsFrequencyLineDataEntity m_configuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFrequencyLineDataItem" /> class.
        /// </summary>
        /// <param name="identifier">Identifier containing all information to properly identify this data updated.</param>
        /// <param name="timeStamp">Timestamp of the FrequencyLine measurement (end).</param>
        /// <param name="value">LantariaFrequencyLineValue containing the measured information.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="speed">The speed.</param>
        public DmsFrequencyLineDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaFrequencyLineValue? value, DmsDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            // A null value leaves m_value unset, which makes HasMeasurement false.
            if(value.HasValue)
            {
                // The value is copied into a new instance rather than stored as passed.
                this.m_value = value.Value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFrequencyLineDataItem" /> class.
        /// </summary>
        /// <param name="entity">Entity that is associated to the FrequencyLine data item being constructed.</param>
        /// <param name="timeStamp">Timestamp of the FrequencyLine measurement (end).</param>
        /// <param name="value">LantariaFrequencyLineValue containing the measured information.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="speed">The speed.</param>
        public DmsFrequencyLineDataItem(IDmsFrequencyLineDataEntity entity, DateTime timeStamp, LantariaFrequencyLineValue? value,DmsDataFlags flags, float? speed)
            : this(entity.Identifier,timeStamp, value, flags, speed)
        {
            // Set after the chained constructor, so the entity supplies both the identifier and
            // the configuration.
            this.m_configuration = entity;
        }

        //
        // ILantariaFrequencyLineDataItem
        //

        /// <summary>
        /// The FrequencyLine value calculated by the device.
        /// </summary>
        public LantariaFrequencyLineValue Value => (m_value ?? new LantariaFrequencyLineValue(0,0));

        /// <summary>
        /// The configuration used to phyisically generate this FrequencyLine value.
        /// </summary>
        public IDmsFrequencyLineDataEntity Configuration
        {
            get { return m_configuration; }
            set { m_configuration = value; }
        }

        #region ILantariaFrequencyLineDataItem Member

        /// <summary>
        /// Gets or sets the value configuration.
        /// </summary>
        IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
        {
            get { return GetConfiguration<IFrequencyLineDataEntity>(); }
            set { SetConfiguration(value); }
        }

        #endregion ILantariaFrequencyLineDataItem Member

        #region ILantariaStaticDataItem Members

        /// <summary>
        /// Gets the frequency-line value type
        /// </summary>
        public override DataType DataType => DataType.FrequencyLine;

        /// <summary>
        /// Gets a value indicating whether this FrequencyLine value has measurement.
        /// </summary>
        public override bool HasMeasurement => m_value.HasValue;

        /// <summary>
        /// Gets the size in bytes of the data stream associated to this frequency line value.
        /// </summary>
        public override long DataSize => m_value.HasValue ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        #endregion ILantariaStaticDataItem Members

        #region ProtoBuf
        // parameterless constructor for serializer
        public DmsFrequencyLineDataItem ()
        {
        }

        #endregion ProtoBuf

        #region Helpers

        protected override T GetConfiguration<T>()
        {
            return this.m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // Any other entity type is stored as null without an error.
            this.m_configuration = configuration as IDmsFrequencyLineDataEntity;
        }

        #endregion
    }
}
