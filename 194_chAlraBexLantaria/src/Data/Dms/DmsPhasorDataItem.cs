using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// DmsDataItem of a <see cref="ILantariaPhasorDataItem"/>
    /// </summary>
    /// <remarks>
    /// A <see cref="ILantariaPhasorDataItem"/> will be operated within DMS according to following rules:<br />
    /// <br />
    /// For a <c>non-interruption</c> measurement: {Live, Buffered}
    /// <list type="bullet">
    ///   <item>
    ///     <description>
    ///       Always vector calculation in synchronous sampling mode
    ///     </description>
    ///   </item>
    /// </list>
    /// For a <c>interruption</c> measurement: {Interrupted}<br />
    /// <list type="number">
    ///   <item>
    ///     <description>
    ///       Normally vector calculation in synchronous sampling mode,
    ///     </description>
    ///   </item>
    ///   <item>
    ///     <description>
    ///       Fallback to non-synchronous sampling mode if tacho distance is
    ///       bigger than <see cref="TachoSyncLostDistanceFraction"/> (=1.2)
    ///       times of measured tacho distance.
    ///     </description>
    ///   </item>
    /// </list>
    /// For <c>trend</c> measurement: {Persisted}<br />
    /// Specifies whether the <see cref="ILantariaPhasorDataItem"/> is a <c>trend</c> abstracted LANTARIA item.
    /// Trends are never synchronously sampled.
    /// </remarks>
    [ProtoContract]
    public sealed class DmsPhasorDataItem : DmsStaticDataItem, ILantariaPhasorDataItem, ILantariaFrequencyLineDataItem
    {
        /// <summary>
        /// Extra estimated bytes counted in DataSize only when a value is present.
        /// </summary>
        private const int SERIALIZATION_DATA_SIZE = 12;
        /// <summary>
        /// Estimated bytes counted in DataSize for every item, with or without a value.
        /// </summary>
        private const int SERIALIZATION_BASE_SIZE = 20;

        #region Members
        /// <summary>
        /// Nullable so an item without a measurement can be transferred; HasMeasurement reflects
        /// this.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaPhasorValue? m_value;

        [ProtoIgnore]
        private IDmsPhasorDataEntity m_configuration;
        #endregion

        #region Properties
        /// <summary>
        /// Cartesian value of the <see cref="DmsPhasorDataItem"/>.
        /// </summary>
        public LantariaPhasorValue Value
        {
            // A missing value reads as an all-zero phasor, so check HasMeasurement to tell it
            // apart from a measured zero.
            get { return m_value ?? new LantariaPhasorValue(0f, 0f, 0f); }
        }

        LantariaPolarValue ILantariaVectorDataItem.Value
        {
            // Each interface view converts on every read and falls back to zero when there is no
            // value.
            get { return m_value.HasValue ? m_value.Value.ConvertToPolar() : new LantariaPolarValue(0f, 0f); }
        }

        /// <summary>
        /// Gets the <see cref="LantariaCartesianValue"/> of <see cref="Value"/>.
        /// </summary>
        public LantariaCartesianValue CartesianValue
        {
            get { return m_value.HasValue ? m_value.Value.ConvertToCartesian() : new LantariaCartesianValue(0f, 0f); }
        }

        LantariaFrequencyLineValue ILantariaFrequencyLineDataItem.Value
        {
            get { return m_value.HasValue ? m_value.Value.ConvertToFrequencyLine() : new LantariaFrequencyLineValue(0f, 0f); }
        }

        /// <summary>
        /// Gets or sets the associated <see cref="IDmsPhasorDataEntity"/> of the vector spectrum item.
        /// </summary>
        public IDmsPhasorDataEntity Configuration
        {
            get { return m_configuration; }
            set { m_configuration = value; }
        }

        IPhasorDataEntity ILantariaPhasorDataItem.Configuration
        {
            get { return GetConfiguration<IPhasorDataEntity>(); }
            // All interface setters funnel into SetConfiguration, which keeps only
            // IDmsPhasorDataEntity instances and stores null otherwise.
            set { SetConfiguration<IPhasorDataEntity>(value); }
        }

        IVectorDataEntity ILantariaVectorDataItem.Configuration
        {
            get { return GetConfiguration<IVectorDataEntity>(); }
            set { SetConfiguration<IVectorDataEntity>(value); }
        }

        IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
        {
            get { return GetConfiguration<IFrequencyLineDataEntity>(); }
            set { SetConfiguration<IFrequencyLineDataEntity>(value); }
        }

        /// <see cref="ILantariaDataItem.DataType"/>
        public override DataType DataType
        {
            get { return DataType.Phasor; }
        }

        /// <see cref="ILantariaDataItem.HasMeasurement"/>
        public override bool HasMeasurement
        {
            get { return m_value.HasValue; }
        }

        /// <summary>
        /// Gets the estimated data item serialization size in [bytes].
        /// </summary>
        /// <remarks>
        /// Used for transmission of items between DMSServer and DMSClient.
        /// </remarks>
        public override long DataSize
        {
            // With a value: 20 + 12 = 32 bytes; without: 20 bytes.
            get { return m_value.HasValue ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DmsPhasorDataItem"/> class.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the data item within the DALC context <see cref="Entity"/> collection and <see cref="Group"/>.
        /// </param>
        /// <param name="timeStamp">The <see cref="DateTime"/> value at wich the measurement occured.</param>
        /// <param name="value">The new <see cref="Value"/>.</param>
        /// <param name="flags"><see cref="DmsDynamicDataItem.Flags"/>.</param>
        /// <param name="speed"><see cref="DmsPrimaryDynamicDataItem.Speed"/>.</param>
        public DmsPhasorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPhasorValue? value, DmsDataFlags flags, float? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            m_value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsPhasorDataItem"/> class.
        /// </summary>
        /// <param name="entity">The data item configuration entity <see cref="VectorDataEntity"/> defines the <see cref="DataEntityIdentifier"/>.</param>
        /// <param name="timeStamp">The <see cref="DateTime"/> value at wich the measurement occured.</param>
        /// <param name="value">The new <see cref="Value"/>.</param>
        /// <param name="flags"><see cref="DmsDynamicDataItem.Flags"/>.</param>
        /// <param name="speed"><see cref="DmsPrimaryDynamicDataItem.Speed"/>.</param>
        public DmsPhasorDataItem(IDmsPhasorDataEntity entity, DateTime timeStamp, LantariaPhasorValue? value, DmsDataFlags flags, float? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            // Set after the chained constructor, so the item keeps the same entity whose
            // identifier it was created with.
            m_configuration = entity;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DmsPhasorDataItem"/>
        /// class.
        /// </summary>
        /// <remarks>
        /// Used by ProtoBuf.
        /// </remarks>
        public DmsPhasorDataItem()
        {
        }
        #endregion


        protected override T GetConfiguration<T>()
        {
            return m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // Any entity not implementing IDmsPhasorDataEntity is stored as null, so the
            // configuration is cleared.
            m_configuration = configuration as IDmsPhasorDataEntity;
        }
    }
}
