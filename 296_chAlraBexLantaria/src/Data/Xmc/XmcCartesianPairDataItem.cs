/*
 * Wraps one optional Cartesian vector measurement together with its flags, timestamp and speed,
 * and reports its quality, size and configuration through the static data item base. Only the
 * value is serialized by protobuf-net. The configuration entity is held in memory only and reaches
 * the item through the public constructor or the configuration setters. The vector interface view
 * returns the same value converted to polar form on each read.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
    [ProtoContract]
    public sealed class XmcCartesianPairDataItem : XmcStaticDataItem, ILantariaVectorDataItem
    {
        #region Constants

        /// <summary>
        /// DataSize adds this only when a measurement is present: 20 bytes without a value, 20 + 8
        /// = 28 with one.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = 8;
        private const int SERIALIZATION_BASE_SIZE = 20;

        #endregion //Constants

        #region Fields

        /// <summary>
        /// Null means no measurement; HasMeasurement and DataSize both test this.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaCartesianValue? m_cartesianValue;

        /// <summary>
        /// Excluded from serialization, so a deserialized item has no configuration until one is
        /// assigned.
        /// </summary>
        [ProtoIgnore]
        private XmcMachineCartesianPairDataEntity m_configuration;

        #endregion //Fields

        #region Properties

        public LantariaCartesianValue Value => CartesianValue;
        LantariaPolarValue ILantariaVectorDataItem.Value => CartesianValue.ConvertToPolar();

        /// <summary>
        /// Falls back to (0, 0) when there is no measurement, so callers must check HasMeasurement
        /// to tell a real zero from a missing value.
        /// </summary>
        public LantariaCartesianValue CartesianValue => m_cartesianValue ?? new LantariaCartesianValue(0, 0);

        public XmcMachineCartesianPairDataEntity Configuration
        {
            get => m_configuration;
            set => m_configuration = value;
        }

        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get => GetConfiguration<IVectorDataEntity>();
            // The as-cast in SetConfiguration stores null when the entity is not an
            // XmcMachineCartesianPairDataEntity.
            set => SetConfiguration<IVectorDataEntity>(value);
        }

        public override DataType DataType => DataType.Cartesian;

        public override bool HasMeasurement => m_cartesianValue.HasValue;

        #region XmcDataItem

        public override long DataSize => m_cartesianValue.HasValue ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

        #endregion //XmcDataItem

        #endregion //Properties

        #region Construction

        private XmcCartesianPairDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaCartesianValue? value, XmcDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            m_cartesianValue = value;
        }

        /// <summary>
        /// The identifier is read from the entity, so entity must not be null.
        /// </summary>
        public XmcCartesianPairDataItem(XmcMachineCartesianPairDataEntity entity, DateTime timeStamp, LantariaCartesianValue? value, XmcDataFlags flags, float? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            m_configuration = entity;
        }

        /// <summary>
        /// Leaves both fields at their defaults: no measurement and no configuration.
        /// </summary>
        public XmcCartesianPairDataItem()
        {
        }

        #endregion //Construction

        #region Methods

        #region XmcDataItem

        protected override T GetConfiguration<T>()
        {
            return m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            m_configuration = configuration as XmcMachineCartesianPairDataEntity;
        }

        protected override LantariaQuality GetQuality()
        {
            // Only Point Center Line data items shall consider speed related flags (e.g. Real Lift-off indication (Risat) flag) in the data quality as they relate the vector pair
            var isPointCenterLine = m_configuration is XmcShaftCenterlineDataEntity;
            // Shaft centerline configurations are rated with the reduced masks
            // (ignoreSpeedRelatedFlags true). All others, including items with no configuration,
            // use the base rating with the full masks.
            return !isPointCenterLine ? base.GetQuality() : Flags.ToLantariaQuality(true);
        }
        #endregion //XmcDataItem

        #endregion //Methods
    }
}
