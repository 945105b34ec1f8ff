/*
 * Scalar sample for a duration counter: a nullable float value, flags kept by the static base, and
 * an optional link to its configuring DurationCountersScalarDataEntity that is never serialized. A
 * null value means there is no measurement, and Value then reads as 0. The interface Configuration
 * members go through GetConfiguration and SetConfiguration, which cast to and from the concrete
 * entity type.
 */
namespace ch.AlraBex.Lantaria.Data.DurationCounters
{
    using System;

    using ProtoBuf;

    using ch.AlraBex.Lantaria.Configuration.DurationCounters;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

    [ProtoContract]
    public class DurationCountersScalarDataItem : DurationCountersStaticDataItem, ILantariaScalarDataItem
    {
        /// <summary>
        /// Five 4-byte parts, 20 bytes in all; DataSize uses this value only when the item has no
        /// measurement.
        /// </summary>
        private const int SERIALIZATION_SIZE = 4 + 4 + 4 + 4 + 4;

        [ProtoMember(1)]
        private float? m_value = null;

        /// <summary>
        /// Not written to the wire, so after deserialization the configuration is null until a
        /// caller sets it.
        /// </summary>
        [ProtoIgnore]
        private DurationCountersScalarDataEntity m_configuration = null;

        public DurationCountersScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value, DataFlags flags)
            : base(identifier, timeStamp, flags)
        {            
            m_value = value;
        }

        public DurationCountersScalarDataItem(DurationCountersScalarDataEntity entity, DateTime timeStamp, float? value, DataFlags flags)
            : this(entity.Identifier, timeStamp, value, flags)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            m_configuration = entity;
        }

        public DurationCountersScalarDataItem()
        { }

        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        public override bool HasMeasurement
        {
            // A null value means no measurement; 0 is a real measurement.
            get { return m_value.HasValue; }
        }

        public float Value
        {
            // GetValueOrDefault gives 0 when there is no measurement, so check HasMeasurement to
            // tell a measured 0 from a missing value.
            get { return m_value.GetValueOrDefault(); }
        }

        public override long DataSize
        {
            // Example: a value of 3.5 gives 24, and a null value gives SERIALIZATION_SIZE, which
            // is 20.
            get { return this.HasMeasurement ? 24 : SERIALIZATION_SIZE; }
        }

        public DurationCountersScalarDataEntity Configuration
        {
            get { return m_configuration; }
            set
            {
                m_configuration = value;
            }
        }

        IScalarDataEntity ILantariaScalarDataItem.Configuration
        {
            // Both interface accessors route through the overrides below, so the interface and the
            // concrete property share the one field.
            get { return this.GetConfiguration<IScalarDataEntity>(); }
            set { this.SetConfiguration(value); }
        }

        protected override T GetConfiguration<T>() where T : class
        {
            // The as cast yields null when the stored entity is not a T, or when no entity is set.
            return m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // An argument that is not a DurationCountersScalarDataEntity stores null, clearing any
            // earlier configuration instead of keeping it.
            m_configuration = configuration as DurationCountersScalarDataEntity;
        }
    }
}
