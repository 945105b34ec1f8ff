/*
 * Carries one optional frequency-line value, an amplitude/frequency pair, for a machine entity.
 * Flags and speed are handed to the static base item, and this class serializes only the value
 * itself. A missing value marks the item as having no measurement. The configuration entity is
 * kept out of serialization and must be assigned again after deserialization.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
    [ProtoContract]
    public sealed class XmcFrequencyLineDataItem : XmcStaticDataItem, ILantariaFrequencyLineDataItem
    {
        private const Int32 SERIALIZATION_DATA_SIZE = sizeof(Single) * 2;
        /// <summary>
        /// These 20 bytes are counted even when no value exists; with a value, DataSize becomes 28.
        /// </summary>
        private const Int32 SERIALIZATION_BASE_SIZE = sizeof(Single) + sizeof(Single) + sizeof(Single) + sizeof(Single) + sizeof(Int32); // Flags

        #region Fields

        /// <summary>
        /// Null means no measurement, and both HasMeasurement and DataSize depend on it.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaFrequencyLineValue? m_value;

        [ProtoIgnore]
        private XmcMachineFrequencyLineDataEntity m_configuration;
        #endregion

        #region Public Properties

        public LantariaFrequencyLineValue Value
        {
            get
            {
                // The pattern match unwraps the nullable, and a missing value comes back as a zero
                // pair rather than null.
                if (!(m_value is LantariaFrequencyLineValue options))
                    return new LantariaFrequencyLineValue(0f, 0f);
                return options;
            }
        }

        public new XmcMachineFrequencyLineDataEntity Configuration { get => m_configuration; set => m_configuration = value; }

        /// <summary>
        /// Assigning an entity of another type through the interface leaves the configuration null,
        /// because SetConfiguration uses an as-cast.
        /// </summary>
        IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration { get => GetConfiguration<IFrequencyLineDataEntity>(); set => SetConfiguration(value); }

        public override DataType DataType { get { return DataType.FrequencyLine; } }

        public override Boolean HasMeasurement { get { return m_value.HasValue; } }

        public override Int64 DataSize
        {
            get
            {
                return m_value.HasValue
                    ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE
                    : SERIALIZATION_BASE_SIZE;
            }
        }
        #endregion

        #region Constructors

        public XmcFrequencyLineDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
            LantariaFrequencyLineValue? value,
            XmcDataFlags flags,
            Single? speed)
            : base(identifier, timeStamp, flags, speed)
        {
            m_value = value;
        }

        /// <summary>
        /// Unlike the identifier overload, this one also keeps the entity as the configuration, so
        /// Configuration is usable without a later assignment.
        /// </summary>
        public XmcFrequencyLineDataItem(XmcMachineFrequencyLineDataEntity entity, DateTime timeStamp, 
            LantariaFrequencyLineValue? value,
            XmcDataFlags flags,
            Single? speed)
            : this(entity.Identifier, timeStamp, value, flags, speed)
        {
            m_configuration = entity;
        }

        public XmcFrequencyLineDataItem() { }
        #endregion

        #region Protected Methods

        protected override T GetConfiguration<T>()
        {
            return m_configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            m_configuration = configuration as XmcMachineFrequencyLineDataEntity;
        }
        #endregion
    }
}
