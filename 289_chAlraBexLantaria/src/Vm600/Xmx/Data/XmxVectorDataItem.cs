/*
 * Holds a single vector measurement as an optional polar value, where null means no measurement.
 * Value and CartesianValue then return zero vectors. Flags and speed live in the static base. The
 * configuration entity is excluded from serialization, so it has to be reassigned after
 * deserialization.
 */
using ProtoBuf;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract(AsReferenceDefault = false, UseProtoMembersOnly = true)]
    public sealed class XmxVectorDataItem : XmxStaticDataItem, ILantariaVectorDataItem
    {
        private const int SERIALIZATION_DATA_SIZE = 8;
        private const int SERIALIZATION_BASE_SIZE = 20;

        [ProtoMember(1)] private readonly LantariaPolarValue? _value;
        [ProtoIgnore] private IXmxVectorDataEntity _configuration;


        /// <summary>
        /// Returns a zero polar value when nothing was measured. HasMeasurement is the only way to
        /// tell this apart from a real zero.
        /// </summary>
        public LantariaPolarValue Value => _value ?? new LantariaPolarValue(0, 0);

        /// <summary>
        /// Converts the stored polar value to Cartesian on every read. A missing value yields (0,
        /// 0) without any conversion.
        /// </summary>
        public LantariaCartesianValue CartesianValue => !_value.HasValue ? new LantariaCartesianValue(0, 0) : _value.Value.ConvertToCartesian();

        public IXmxVectorDataEntity Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        /// <summary>
        /// Routes through the cast-based helpers. A non-XMX vector entity assigned here is stored
        /// as null.
        /// </summary>
        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        public override DataType DataType => DataType.Vector;

        public override bool HasMeasurement => _value.HasValue;

        /// <summary>
        /// Gives 28 (8 plus SERIALIZATION_BASE_SIZE) when a value is present, and 20 otherwise.
        /// </summary>
        public override long DataSize => _value.HasValue ? 8 + SERIALIZATION_BASE_SIZE : SERIALIZATION_BASE_SIZE;

        public XmxVectorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue? value, XmxDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed) => _value = value;

        /// <summary>
        /// Reads entity.Identifier, so entity must not be null. The entity is also kept as the
        /// configuration.
        /// </summary>
        public XmxVectorDataItem(IXmxVectorDataEntity entity, DateTime timeStamp, LantariaPolarValue? value, XmxDataFlags flags, float? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed) => _configuration = entity;

        #region Protobuf

        #pragma warning disable CS8618

        // for Protobuf deserialization
        public XmxVectorDataItem()
        {
        }

        #pragma warning restore CS8618
        #endregion

        /// <summary>
        /// Returns null when no entity is set or when the stored entity is not a T.
        /// </summary>
        protected override T GetConfiguration<T>() => _configuration as T;

        /// <summary>
        /// Keeps the entity when it is an IXmxVectorDataEntity, the same type the public setter
        /// accepts; any other entity is stored as null.
        /// </summary>
        protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as IXmxVectorDataEntity;
    }
}
