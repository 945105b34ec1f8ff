using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Represents a data item for hydro POLE ANGLE and POLE NUMBER data entity.
    /// </summary>
    [ProtoContract]
    public class HydroPoleDataItem : HydroStaticDataItem, ILantariaScalarDataItem
    {
        #region Constants

        /// <summary>
        /// One byte that marks whether a value is present; it is the only local payload when there
        /// is no value.
        /// </summary>
        private const int LOCAL_SIZE_WITHOUT_DATA = sizeof(byte);

        #endregion

        #region Fields

        /// <summary>
        /// Value.
        /// </summary>
        [ProtoMember(1)]
        private readonly float? m_value;

        /// <summary>
        /// Angle.
        /// </summary>
        [ProtoMember(2)]
        private readonly float m_angle;

        /// <summary>
        /// Pole number.
        /// </summary>
        [ProtoMember(3)]
        private readonly int m_poleNumber;

        /// <summary>
        /// <see cref="IScalarDataEntity"/>.
        /// </summary>
        [ProtoIgnore]
        private IScalarDataEntity m_configuration;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the size (in bytes) of the payload.
        /// </summary>
        /// <value>
        /// The number of bytes.
        /// </value>
        public override long DataSize
        {
            // 12 bytes for value, angle and pole number (three 4-byte fields) plus the 1-byte
            // marker. That gives 13 with a value and 1 without, plus the base size.
            get { return (HasMeasurement ? 12 + sizeof(byte) : LOCAL_SIZE_WITHOUT_DATA) + base.DataSize; }
        }

        /// <summary>
        /// Gets the <see cref="DataType"/> of the data item.
        /// </summary>
        /// <value>
        /// A <see cref="DataType"/>.
        /// </value>
        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="ILantariaMeasurementDataItem"/> holds valid measurement data.
        /// </summary>
        /// <value>
        /// True if the item holds measurement; otherwise, false.
        /// </value>
        public override bool HasMeasurement
        {
            // Only the value decides this; angle and pole number default to 0 even when they were
            // never supplied.
            get { return m_value.HasValue; }
        }

        /// <summary>
        /// Gets the value (in the <c>IsUnitValueSet</c> <see cref="Unit"/>).
        /// </summary>
        /// <value>
        /// A <see cref="float"/>.
        /// </value>
        public float Value
        {
            // Zero when absent; check HasMeasurement to tell it apart from a real 0.
            get { return m_value ?? 0; }
        }


        /// <summary>
        /// Gets the angle value (in the <c>IsUnitAngleSet</c> <see cref="Unit"/>).
        /// </summary>
        /// <value>
        /// A <see cref="float"/>.
        /// </value>
        public float Angle
        {
            get { return m_angle; }
        }


        /// <summary>
        /// Gets the pole Number.
        /// </summary>
        /// <value>
        /// A <see cref="int"/>.
        /// </value>
        public int PoleNumber
        {
            get { return m_poleNumber; }
        }

        /// <summary>
        /// Gets the <see cref="IScalarDataEntity"/>.
        /// </summary>
        /// <value>
        /// A <see cref="IScalarDataEntity"/>.
        /// </value>
        public IScalarDataEntity Configuration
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

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroPoleDataItem"/>.
        /// </summary>
        /// <param name="identifier">
        /// The <see cref="ILantariaDataEntityIdentifier"/> of the parent data entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        /// <param name="dataFlags">
        /// The <see cref="DataFlags"/> qualifying the quality of the measurement.
        /// </param>
        /// <param name="value">
        /// The value (null if the <c>dataFlags</c> values are bad).
        /// </param>
        /// <param name="angle">
        /// The angle value.
        /// </param>
        /// <param name="poleNumber">
        /// The pole Number.
        /// </param>
        /// <param name="speed">
        /// The speed value.
        /// </param>
        public HydroPoleDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags dataFlags, float? value, float? angle, int? poleNumber, float? speed)
            : base(identifier, timeStamp, dataFlags, speed)
        {
            m_value = value;
            // A null angle leaves the field at 0, which cannot be told apart from a real angle of
            // 0.
            if (angle.HasValue)
            {
                m_angle = angle.Value;
            }
            // A null pole number leaves 0, unlike the rotor item, which uses -1 for no pole.
            if (poleNumber.HasValue)
            {
                m_poleNumber = poleNumber.Value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroPoleDataItem"/>.
        /// </summary>
        /// <param name="identifier">
        /// The <see cref="ILantariaDataEntityIdentifier"/> of the parent data entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        public HydroPoleDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
            : base(identifier, timeStamp, DataFlags.None, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroPoleDataItem"/>.
        /// </summary>
        /// <param name="entity">
        /// The <see cref="IHydroPoleDataEntity"/> of the parent Entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        /// <param name="dataFlags">
        /// The <see cref="DataFlags"/> qualifying the quality of the measurement.
        /// </param>
        /// <param name="value">
        /// The value (null if the <c>dataFlags</c> values are bad).
        /// </param>
        /// <param name="angle">
        /// The angle value.
        /// </param>
        /// <param name="poleNumber">
        /// The pole Number.
        /// </param>
        /// <param name="speed">
        /// The speed value.
        /// </param>
        public HydroPoleDataItem(IHydroPoleDataEntity entity, DateTime timeStamp, DataFlags dataFlags, float? value, float? angle, int? poleNumber, float? speed)
            : this(entity.Identifier, timeStamp, dataFlags, value, angle, poleNumber, speed)
        {
            // entity.Identifier is read in the chained call, so a null entity throws before this
            // assignment.
            this.Configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroPoleDataItem"/>.
        /// </summary>
        /// <param name="entity">
        /// The <see cref="IHydroPoleDataEntity"/> of the parent Entity.
        /// </param>
        /// <param name="timeStamp">
        /// The <see cref="DateTime"/> corresponding to the timestamp of the measurement.
        /// </param>
        public HydroPoleDataItem(IHydroPoleDataEntity entity, DateTime timeStamp)
            : this(entity.Identifier, timeStamp)
        {
            // The entity is stored as an IScalarDataEntity; this form carries no value, so
            // HasMeasurement is false.
            this.Configuration = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroPoleDataItem"/>.
        /// </summary>
        public HydroPoleDataItem()
        { }

        #endregion

        /// <summary>
        /// gets the HydroDataType.
        /// </summary>
        public override HydroDataType HydroDataType
        {
            get { return HydroDataType.PoleData; }
        }

        /// <summary>
        /// Retrieves the associated <see cref="IProtoDataEntity{TTag}"/> when available; otherwise null
        /// </summary>
        /// <typeparam name="T">
        /// Expected type of <see cref="IProtoDataEntity{TTag}"/>
        /// </typeparam>
        protected override T GetConfiguration<T>()
        {
            return this.Configuration as T;
        }

        /// <summary>
        /// Sets the <see cref="IProtoDataEntity{TTag}"/> on this item.
        /// </summary>
        /// <typeparam name="T">
        /// Expected type of <see cref="IProtoDataEntity{TTag}"/>
        /// </typeparam>
        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration that is not an IScalarDataEntity becomes null without an error.
            this.Configuration = configuration as IScalarDataEntity;
        }
    }
}
