/*
 * Carries one frequency-line value, which may be absent, for a configured entity and serializes
 * only that value with protobuf-net. The configuration is not serialized and is attached by the
 * entity constructor or the Configuration setters.
 */
using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    [ProtoContract]
    public sealed class Mpc4g2FrequencyLineDataItem : Mpc4g2StaticDataItem, ILantariaFrequencyLineDataItem
    {
        #region Constants

        private const int SERIALIZATION_DATA_SIZE = sizeof(float) * 2;
        private const int SERIALIZATION_BASE_SIZE = 20;

        #endregion

        #region Fields

        [ProtoMember(1)]
        private readonly LantariaFrequencyLineValue? _value;
        [ProtoIgnore]
        private IMpc4g2FrequencyLineDataEntity _configuration;

        #endregion

        #region Properties

        /// <summary>
        /// An absent value reads as a (0, 0) line, so check HasMeasurement to tell it from a real
        /// zero reading.
        /// </summary>
        public LantariaFrequencyLineValue Value => _value ?? new LantariaFrequencyLineValue(0f, 0f);

        public IMpc4g2FrequencyLineDataEntity Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
        {
            get => GetConfiguration<IFrequencyLineDataEntity>();
            set => SetConfiguration(value);
        }

        public override DataType DataType => DataType.FrequencyLine;
        public override bool HasMeasurement => _value != null;
        /// <summary>
        /// The 20-byte base size, plus two floats (8 bytes) when a value exists, gives 28.
        /// </summary>
        public override long DataSize => _value != null ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        #endregion

        #region Initialization

        public Mpc4g2FrequencyLineDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaFrequencyLineValue? value, Mpc4g2DataFlags flags, float? speed) : base(identifier, timeStamp, flags, speed)
        {
            // The field is readonly and stays null when no value is given.
            if (value != null)
            {
                _value = value.Value;
            }
        }

        /// <summary>
        /// Chains to the identifier constructor with the entity's identifier, then keeps the entity
        /// as configuration.
        /// </summary>
        public Mpc4g2FrequencyLineDataItem(IMpc4g2FrequencyLineDataEntity entity, DateTime timeStamp, LantariaFrequencyLineValue? value, Mpc4g2DataFlags flags, float? speed) : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            _configuration = entity;
        }

        public Mpc4g2FrequencyLineDataItem()
        {
        }

        #endregion

        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration that is not an IMpc4g2FrequencyLineDataEntity leaves the field null.
            _configuration = configuration as IMpc4g2FrequencyLineDataEntity;
        }
    }
}
