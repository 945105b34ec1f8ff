/*
 * Static data item holding one optional float measurement and, outside serialization, the
 * ScalarDataEntity that configures it. Only the value is a protobuf member here; the flags come
 * from StaticDataItem. The configuration has to be set again after deserialization, through the
 * entity constructor or one of the Configuration setters. The typed Configuration property and the
 * interface Configuration property share one field.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    [ProtoContract]
    public sealed class ScalarDataItem : StaticDataItem, ILantariaScalarDataItem
    {
        /// <summary>
        /// DataSize reports this value when there is no measurement and 24 when there is one.
        /// </summary>
        private const int SERIALIZATION_SIZE = 20;

        [ProtoMember(1)]
        private readonly float? m_value;

        [ProtoIgnore]
        private ScalarDataEntity m_configuration;

        public float Value
        {
            get
            {
                return m_value.GetValueOrDefault();
            }
        }

        public ScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value, DataFlags flags)
            : base(identifier, timeStamp, flags)
        {
            m_value = value;
        }

        /// <summary>
        /// Takes the identifier from the entity and also keeps the entity itself as configuration.
        /// </summary>
        public ScalarDataItem(ScalarDataEntity entity, DateTime timeStamp, float? value, DataFlags flags)
            : this(entity.Identifier, timeStamp, value, flags)
        {
            m_configuration = entity;
        }

        /// <summary>
        /// Leaves the value null and the configuration unset.
        /// </summary>
        public ScalarDataItem()
        {
        }

        public override DataType DataType
        {
            get
            {
                return DataType.Scalar;
            }
        }

        public ScalarDataEntity Configuration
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

        IScalarDataEntity ILantariaScalarDataItem.Configuration
        {
            get
            {
                return GetConfiguration<IScalarDataEntity>();
            }
            set
            {
                // SetConfiguration stores any IScalarDataEntity that is not a ScalarDataEntity as
                // null.
                SetConfiguration<IScalarDataEntity>(value);
            }
        }

        public override bool HasMeasurement
        {
            get
            {
                return m_value != null;
            }
        }

        public override long DataSize
        {
            get
            {
                return HasMeasurement ? 24 : SERIALIZATION_SIZE;
            }
        }

        protected override T GetConfiguration<T>()
        {
            // Returns null when the stored configuration does not implement T.
            return m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            m_configuration = configuration as ScalarDataEntity;
        }
    }
}
