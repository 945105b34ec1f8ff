/*
 * Holds one optional phasor measurement together with its configuration. Explicit interface
 * members expose the same value as a polar vector, a Cartesian value and a frequency line, each
 * converted from the stored phasor. A missing value reads as zeros in every form and makes
 * HasMeasurement false. Every configuration setter funnels into SetConfiguration.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract]
    // ReSharper disable once InheritdocConsiderUsage
    public sealed class XmxPhasorDataItem : XmxStaticDataItem, ILantariaPhasorDataItem
    {
        [ProtoMember(1)]
        private readonly LantariaPhasorValue? _value;

        /// <summary>
        /// Sizes are counted in floats: 3 for the value and 5 for the base. DataSize is therefore
        /// 32 with a value and 20 without.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = sizeof(float) * 3;

        private const int SERIALIZATION_BASE_SIZE = sizeof(float) * 5;

        [ProtoIgnore]
        private XmxPhasorDomainDataEntity? _configuration;

        /// <summary>
        /// A missing value reads as the zero phasor; check HasMeasurement to tell it apart from a
        /// measured zero.
        /// </summary>
        public LantariaPhasorValue Value => _value ?? new LantariaPhasorValue(0, 0, 0);

        LantariaPolarValue ILantariaVectorDataItem.Value => _value == null ? new LantariaPolarValue(0, 0) : _value.Value.ConvertToPolar();

        public LantariaCartesianValue CartesianValue => _value == null ? new LantariaCartesianValue(0, 0) : _value.Value.ConvertToCartesian();

        LantariaFrequencyLineValue ILantariaFrequencyLineDataItem.Value => _value == null ? new LantariaFrequencyLineValue(0, 0) : _value.Value.ConvertToFrequencyLine();

        public XmxPhasorDomainDataEntity? Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        /// <summary>
        /// Each of the three interface setters stores the entity only if it is an
        /// XmxPhasorDomainDataEntity, and stores null otherwise. Each getter returns null when the
        /// stored entity is not of the requested interface type.
        /// </summary>
        IPhasorDataEntity ILantariaPhasorDataItem.Configuration
        {
            get => GetConfiguration<IPhasorDataEntity>();
            set => SetConfiguration(value);
        }

        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        IFrequencyLineDataEntity? ILantariaFrequencyLineDataItem.Configuration
        {
            get => GetConfiguration<IFrequencyLineDataEntity>();
            set => SetConfiguration(value);
        }

        public override DataType DataType => DataType.Phasor;

        public override bool HasMeasurement => _value.HasValue;

        public override long DataSize => _value.HasValue ? SERIALIZATION_DATA_SIZE + SERIALIZATION_BASE_SIZE : SERIALIZATION_BASE_SIZE;

        public XmxPhasorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPhasorValue? value, XmxDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            _value = value;
        }

        public XmxPhasorDataItem(XmxPhasorDomainDataEntity entity, DateTime timeStamp, LantariaPhasorValue? value, XmxDataFlags flags, float? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            _configuration = entity;
        }

        // ReSharper disable once NotNullMemberIsNotInitialized
        /// <summary>
        /// Protobuf Constructor - Initializes an empty instance of the <see cref="XmxPhasorDataItem"/> class to passe the protobuf serialize validation
        /// </summary>
        public XmxPhasorDataItem(){}

        protected override T GetConfiguration<T>() => _configuration as T;

        protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as XmxPhasorDomainDataEntity;
    }
}
