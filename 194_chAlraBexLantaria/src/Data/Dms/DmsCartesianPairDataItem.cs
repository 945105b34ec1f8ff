using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// cartesian pair value.
    /// </summary>
    [ProtoContract]
    public class DmsCartesianPairDataItem : DmsStaticDataItem, ILantariaVectorDataItem
    {
        /// <summary>
        /// The data value size.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = 8;

        /// <summary>
        ///  The size of base fields. This is serialized/deserialized even if no measurement is available.
        /// </summary>
        private const int SERIALIZATION_BASE_SIZE = 20;

        /// <summary>
        /// Null means no measurement; protobuf then omits the field, and HasMeasurement reports
        /// false after a round trip.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaCartesianValue? _cartesianValue;

        /// <summary>
        /// The configuration is not serialized, so a deserialized item has none until
        /// SetConfiguration is called.
        /// </summary>
        [ProtoIgnore]
        private DmsXtranCartesianPairDataEntity _configuration;

        /// <inheritdoc />
        public LantariaCartesianValue Value => CartesianValue;

        /// <inheritdoc />
        LantariaPolarValue ILantariaVectorDataItem.Value => CartesianValue.ConvertToPolar();

        /// <summary>
        /// Gets the cartesian value.
        /// </summary>
        public LantariaCartesianValue CartesianValue => _cartesianValue ?? new LantariaCartesianValue(0, 0);

        /// <inheritdoc />
        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            // Returns null when no configuration is set or it is not of the requested type.
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        /// <inheritdoc />
        public override DataType DataType => DataType.Cartesian;

        /// <inheritdoc />
        public override bool HasMeasurement => _cartesianValue != null;


        /// <inheritdoc />
        public override long DataSize => _cartesianValue != null ? SERIALIZATION_BASE_SIZE + sizeof(float) * 2 : SERIALIZATION_BASE_SIZE;

        #region Constructors

        /// <inheritdoc />
        private DmsCartesianPairDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaCartesianValue? value, DmsDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            // A null value is kept as null rather than replaced by zero, so a missing measurement
            // stays distinguishable.
            _cartesianValue = value;
        }

        /// <summary>
        /// Main constructor of DmsCartesianPairDataItem with config and values.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="value">The value.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="speed">The speed.</param>
        public DmsCartesianPairDataItem(DmsXtranCartesianPairDataEntity entity, DateTime timeStamp, LantariaCartesianValue? value,
            DmsDataFlags flags, float? speed) : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            // Keeps the entity so that quality is computed from the flags.
            _configuration = entity;
        }

        /// <summary>
        /// Default constructor for <see cref="DmsCartesianPairDataItem"/> for deserialize purposes.
        /// </summary>
        public DmsCartesianPairDataItem()
        {
        }

        #endregion

        /// <inheritdoc />
        protected override T GetConfiguration<T>()
        {
            // The as cast yields null instead of throwing when the types do not match.
            return _configuration as T;
        }

        /// <inheritdoc />
        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration of any other type is stored as null, which clears it.
            _configuration = configuration as DmsXtranCartesianPairDataEntity;
        }

        /// <inheritdoc />
        protected override LantariaQuality GetQuality()
        {
            // Without a configuration, quality comes from the base class.
            if (_configuration == null)
                return base.GetQuality();

            // A configured item is Ok only when no failure-mask bit is set.
            return Flags.ToLantariaQuality();
        }
    }
}
