using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Modbus
{
    /// <summary>
    /// Represents a LANTARIA data item for a scalar Modbus channel.
    /// </summary>
    [ProtoContract]
    public class ModbusDataItem
        : LantariaDataItem, ILantariaScalarDataItem
    {
        #region protected member

        /// <summary>
        /// Nullable so that "no measurement" survives serialization as field 1. HasMeasurement
        /// reads this, and Value reports 0 when it is absent.
        /// </summary>
        [ProtoMember(1)]
        private readonly float? m_value;

        /// <summary>
        /// Not serialized. After deserialization the configuration is null until it is assigned
        /// again through a Configuration setter.
        /// </summary>
        [ProtoIgnore]
        private ModbusDataEntity m_configuration;

        #endregion

        #region public properties

        /// <summary>
        /// Gets the scalar value of the <see cref="ModbusDataItem"/>.
        /// </summary>
        public float Value => m_value ?? 0.0f;

        /// <summary>
        /// Gets the configuration as <see cref="ModbusDataEntity"/>.
        /// </summary>
        /// <returns>
        /// The configuration.
        /// </returns>
        IStaticDataEntity ILantariaStaticDataItem.Configuration => m_configuration;

        /// <summary>
        /// Gets or sets the configuration as <see cref="ModbusDataEntity"/>.
        /// </summary>
        /// <returns>
        /// The configuration.
        /// </returns>
        IScalarDataEntity ILantariaScalarDataItem.Configuration
        {
            get
            {
                // Returns null when no configuration is set or when the stored entity is not a T.
                return GetConfiguration<IScalarDataEntity>();
            }

            set
            {
                // A configuration that is not a ModbusDataEntity is stored as null instead of
                // raising an error.
                SetConfiguration(value);
            }
        }

        /// <summary>
        /// Gets the configuration for this <see cref="ModbusDataItem"/>.
        /// </summary>
        public ModbusDataEntity Configuration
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

        /// <summary>
        /// Gets the data type for this <see cref="ModbusDataItem"/>.
        /// </summary>
        public override DataType DataType => DataType.Scalar;

        /// <summary>
        /// Gets the <see cref="PackageIdentifier"/> for this <see cref="ModbusDataItem"/>.
        /// </summary>
        public override PackageIdentifier Package => ModbusGlobalProvider.PackageId;

        /// <summary>
        /// Gets a value indicating whether this <see cref="ModbusDataItem"/> contains measurement data.
        /// </summary>
        public override bool HasMeasurement => m_value.HasValue;

        /// <summary>
        /// Gets a value indicating whether the speed associated with the <see cref="ModbusDataItem"/> is available.
        /// </summary>
        public override bool IsSpeedAvailable => false;


        /// <summary>
        /// Gets the speed associated with the <see cref="ModbusDataItem"/>.
        /// </summary>
        public override float Speed => 0.0f;

        /// <summary>
        /// Gets the size of the data item.
        /// </summary>
        /// <remarks>
        /// This size is in bytes.
        /// </remarks>
        public override long DataSize => 4;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusDataItem"/> class.
        /// </summary>
        /// <param name="entity">
        /// The entity.
        /// </param>
        /// <param name="timeStamp">
        /// The time stamp.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// entity is null
        /// </exception>
        public ModbusDataItem(ModbusDataEntity entity, DateTime timeStamp, float? value)
            : this(entity.Identifier, timeStamp, value)
        {
            // The chained constructor has already stored identifier, time stamp and value. Only
            // the typed configuration is attached here.
            m_configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusDataItem"/> class.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="timeStamp">
        /// The time stamp.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// identifier is null
        /// </exception>
        public ModbusDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value)
            : base(identifier, timeStamp)
        {
            m_value = value;
        }

        /// <summary>
        /// Parameterless constructor for protobuf.
        /// </summary>
        /// <remarks>
        /// Allows protobuf to correctly create this instance.
        /// </remarks>
        public ModbusDataItem()
        {
        }

        #region protected methods

        protected override T GetConfiguration<T>()
        {
            return m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A non-ModbusDataEntity argument clears the configuration rather than throwing.
            m_configuration = configuration as ModbusDataEntity;
        }

        #endregion
    }
}
