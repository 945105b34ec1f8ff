using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    /// <summary>
    /// This class represents a MPC4+/MPC4L/MPC41/Manta-E/MPC4-42 vector data item.
    /// </summary>
    [ProtoContract]
    public sealed class Mpc4g2VectorDataItem : Mpc4g2StaticDataItem, ILantariaVectorDataItem
    {
        #region Private Constants

        /// <summary>
        /// Bytes one polar value adds to DataSize, used only when a measurement is present.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = 8;
        /// <summary>
        /// Bytes every vector item counts even with no measurement, so an empty item reports 20 and
        /// a measured one 28.
        /// </summary>
        private const int SERIALIZATION_BASE_SIZE = 20;

        #endregion

        #region Private Fields

        /// <summary>
        /// Nullable so that "no measurement" stays distinct from a real zero reading; Value and
        /// CartesianValue hide this by returning zero.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaPolarValue? _value;

        /// <summary>
        /// Not serialized; after deserialization the configuration stays null until it is assigned
        /// again.
        /// </summary>
        [ProtoIgnore]
        private IMpc4g2VectorDataEntity _configuration;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the polar value (magnitude+phase) of the measured value. (Note: this value is in the same unit as configurated within its configuration!)
        /// </summary>
        public LantariaPolarValue Value => _value ?? new LantariaPolarValue(0, 0);

        /// <summary>
        /// Gets the cartesion value (x+y) of the measurement value. (Note: this value is in the same unit as configurated within its configuration!)
        /// </summary>
        public LantariaCartesianValue CartesianValue => _value?.ConvertToCartesian() ?? new LantariaCartesianValue(0, 0);

        /// <summary>
        /// Gets or sets MPC4+/MPC4L/MPC41/Manta-E/MPC4-42 vector data entity of the configuration for this data item.
        /// </summary>
        public IMpc4g2VectorDataEntity Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        #endregion

        #region Explicit Interface Properties

        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        #endregion

        #region Public Override Properties

        /// <summary>
        /// Gets the data type of this data item.
        /// </summary>
        public override DataType DataType => DataType.Vector;

        /// <summary>
        /// Gets whether this data item has any measurements at all.  This should be used rather than a null
        /// check on the <see cref="Value" />.
        /// </summary>
        public override bool HasMeasurement => _value != null;

        /// <summary>
        /// Example: a measured item reports 8 + 20 = 28 bytes, an empty one 20.
        /// </summary>
        public override long DataSize => _value != null ? SERIALIZATION_DATA_SIZE + SERIALIZATION_BASE_SIZE : SERIALIZATION_BASE_SIZE;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Instantiates a new instance of the <see cref="Mpc4g2VectorDataItem" /> class with the specified parameter.
        /// </summary>
        /// <param name="identifier">The data entity identifier this item relates to.</param>
        /// <param name="timeStamp">The timestamp of this data item.</param>
        /// <param name="value">The measurement value of this data item.</param>
        public Mpc4g2VectorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue? value, Mpc4g2DataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            _value = value;
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="Mpc4g2VectorDataItem" /> class with the specified parameter.
        /// </summary>
        /// <param name="entity">The data entity this item relates to.</param>
        /// <param name="timeStamp">The timestamp of this data item.</param>
        /// <param name="value">The measurement value of this data item.</param>
        public Mpc4g2VectorDataItem(IMpc4g2VectorDataEntity entity, DateTime timeStamp, LantariaPolarValue? value, Mpc4g2DataFlags flags, float? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            _configuration = entity;
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="Mpc4g2VectorDataItem" /> class with its default parameter
        /// </summary>
        public Mpc4g2VectorDataItem()
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns null when the stored entity does not implement T, rather than throwing.
        /// </summary>
        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration that is not an IMpc4g2VectorDataEntity is stored as null, dropping
            // any previous configuration.
            _configuration = configuration as IMpc4g2VectorDataEntity;
        }

        #endregion
    }
}
