using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
    /// <summary>
    ///     contain cartesian value and data information
    /// </summary>
    [ProtoContract]
    public class Mpc4g2CartesianPairDataItem : Mpc4g2StaticDataItem, ILantariaVectorDataItem
    {
        #region Private constants

        /// <summary>
        /// size of bytes to serialize for this data item
        /// </summary>
        private const Int32 SERIALIZATION_DATA_SIZE = 8;

        /// <summary>
        /// Base size of bytes to serialize for this data item
        /// </summary>
        private const Int32 SERIALIZATION_BASE_SIZE = 20;

        #endregion

        #region Fields

        /// <summary>
        /// Collected data value
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaCartesianValue? _cartesianValue;

        #endregion

        #region Private fields

        /// <summary>
        /// Device configuration for this data
        /// </summary>
        [ProtoIgnore]
        private Mpc4g2CartesianPairDataEntity _dataEntity;

        #endregion

        #region Public properties

        /// <summary>Returns the data type.</summary>
        /// <value>The data type.</value>
        public override DataType DataType => DataType.Cartesian;

        /// <summary>
        /// Cartesian value
        /// </summary>
        public LantariaCartesianValue Value => _cartesianValue ?? new LantariaCartesianValue(0f, 0f);

        /// <summary>
        /// The cartesian view returns the stored value as is; a missing measurement reads as (0,
        /// 0).
        /// </summary>
        LantariaCartesianValue ILantariaVectorDataItem.CartesianValue => Value;

        /// <summary>
        /// The polar view is recomputed on each access from the cartesian value.
        /// </summary>
        LantariaPolarValue ILantariaVectorDataItem.Value => Value.ConvertToPolar();

        /// <summary>
        /// Define if this data as measurement or not.
        /// </summary>
        public override Boolean HasMeasurement => _cartesianValue != null;

        /// <summary>
        /// Device configuration used by this data
        /// </summary>
        public Mpc4g2CartesianPairDataEntity Configuration
        {
            get => _dataEntity;
            set => _dataEntity = value;
        }

        /// <summary>
        /// Get device configuration entity
        /// </summary>
        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            // Goes through the typed helpers, so an entity of another type silently becomes null.
            get => GetConfiguration<IVectorDataEntity>();
            set => SetConfiguration(value);
        }

        /// <summary>
        /// Returns the size of the data
        /// </summary>
        public override Int64 DataSize => _cartesianValue != null ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2CartesianPairDataItem" /> class.
        /// </summary>
        public Mpc4g2CartesianPairDataItem(Mpc4g2CartesianPairDataEntity dataEntity, DateTime timeStamp, LantariaCartesianValue? value, Mpc4g2DataFlags flags, Single? speed)
            : base(dataEntity.Identifier, timeStamp, flags, speed)
        {
            _dataEntity = dataEntity;
            // The value may stay null to represent a placeholder without measurement.
            _cartesianValue = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2CartesianPairDataItem" /> class.
        /// </summary>
        public Mpc4g2CartesianPairDataItem()
        {
            // No code
        } 
        #endregion

        #region Private methods

        /// <summary>
        /// Get device configuration entity
        /// </summary>
        protected override T GetConfiguration<T>()
        {
            return _dataEntity as T;
        }

        /// <summary>
        /// Set device configuration entity
        /// </summary>
        protected override void SetConfiguration<T>(T dataEntity)
        {
            // Any entity that is not a cartesian pair entity clears the configuration instead of
            // throwing.
            _dataEntity = dataEntity as Mpc4g2CartesianPairDataEntity;
        }
        #endregion
    }
}
