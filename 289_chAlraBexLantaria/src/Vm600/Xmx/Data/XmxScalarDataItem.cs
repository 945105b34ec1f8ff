/*
 * Holds a single scalar measurement as a nullable float, where null means the item carries no
 * measurement. Flags and speed are passed to the static base. The configuration entity is marked
 * ProtoIgnore, so it is not serialized and must be attached again after deserialization, either
 * through a setter or the entity constructor.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    [ProtoContract(AsReferenceDefault = false, UseProtoMembersOnly = true)]
    public sealed class XmxScalarDataItem : XmxStaticDataItem, ILantariaScalarDataItem
    {
        private const int SERIALIZATION_SIZE = 20;

        [ProtoMember(1)] private readonly float? _value;
        [ProtoIgnore] private IXmxScalarDataEntity _configuration;


        /// <summary>
        /// Returns 0 when no measurement exists, so a real 0 can only be told apart through
        /// HasMeasurement.
        /// </summary>
        public float Value => _value ?? 0;

        public IXmxScalarDataEntity Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        /// <summary>
        /// Goes through the cast-based Get/SetConfiguration. Assigning an entity that is not an
        /// IXmxScalarDataEntity stores null, and reading returns null if the stored entity is not
        /// an IScalarDataEntity.
        /// </summary>
        IScalarDataEntity ILantariaScalarDataItem.Configuration
        {
            get => GetConfiguration<IScalarDataEntity>();
            set => SetConfiguration(value);
        }

        public sealed override DataType DataType => DataType.Scalar;

        public sealed override bool HasMeasurement => _value.HasValue;

        /// <summary>
        /// Gives 24 when a value is present and SERIALIZATION_SIZE (20) when it is not.
        /// </summary>
        public override long DataSize => HasMeasurement ? 24 : SERIALIZATION_SIZE;

        public XmxScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value, XmxDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed) => _value = value;

        /// <summary>
        /// Reads entity.Identifier, so entity must not be null. The entity is also kept as the
        /// configuration.
        /// </summary>
        public XmxScalarDataItem(IXmxScalarDataEntity entity, DateTime timeStamp, float? value, XmxDataFlags flags, float? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed) => _configuration = entity;

        #region Protobuf

        #pragma warning disable CS8618

        // for Protobuf deserialization
        public XmxScalarDataItem()
        {
        }

        #pragma warning restore CS8618
        #endregion

        protected override T GetConfiguration<T>() => _configuration as T;

        protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as IXmxScalarDataEntity;
    }
}
