namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.ObjectDefinition;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

    /// <summary>
    /// Represents a <see cref="XmcDataEntity" /> entity.
    /// </summary>
    /// <description>This is a base class for <see cref="XmcStaticDataEntity" /> and <see cref="XmcDynamicDataEntity" />.</description>
    public abstract class XmcDataEntity : DataEntity
    {
        /// <summary>
        /// Subscriptions cannot be faster than 100 ms regardless of the card's standard rate.
        /// </summary>
        private static readonly TimeSpan _quickestUpdateRate = TimeSpan.FromMilliseconds(100d);
        private string _customUserId;

        public static new readonly PersistedElementDefinition<XmcDataEntity> PersistanceDefinition;

        #region CONSTRUCTORS

        static XmcDataEntity()
        {
            var properties = new IPropertyDefinition<XmcDataEntity>[]
            {
                new ObjectDefinition<XmcDataEntity, bool>(
                    "UseAutoUserId",
                    n => n.UseAutoUserId,
                    (n, v) => n.UseAutoUserId = v,
                    true),

                new ObjectDefinition<XmcDataEntity, string>(
                    "CustomUserId",
                    n => n.CustomUserId,
                    (n, v) => n.CustomUserId = v,
                    true)
            };

            PersistanceDefinition = new PersistedElementDefinition<XmcDataEntity>(
                "XmcDataEntity",
                properties,
                DataEntity.PersistanceDefinition,
                null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcDataEntity" /> class.
        /// </summary>
        protected XmcDataEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcDataEntity" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        protected XmcDataEntity(System.Guid id)
            : base(id)
        {
        }
        #endregion CONSTRUCTORS
        #region PROPERTIES

        /// <summary>
        /// Gets the measurement mode of this static data entity.
        /// </summary>
        /// <value>The measurement mode.</value>
        public abstract XmcMeasurementMode MeasurementMode { get; }

        /// <summary>
        /// Gets the user id that is assigned by the card's firmware.
        /// </summary>
        /// <value>The auto user id.</value>
        public abstract string AutoUserId { get; }

        /// <summary>
        /// Gets the hardware user id used on the card for this data entity.
        /// </summary>
        /// <value>The hardware user id.</value>
        protected override string HardwareUserId
        {
            get
            {
                // With the automatic id on, the custom id is ignored entirely, even if one is
                // stored.
                if (UseAutoUserId)
                {
                    return AutoUserId;
                }
                // Surrounding whitespace is trimmed so the id sent to hardware matches what
                // validation checks; a null custom id stays null.
                return _customUserId?.Trim();
            }
        }

        /// <summary>
        /// Gets the definition used to serialize and deserialze the element.
        /// </summary>
        /// <value>The element definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the processing block that this data entity is connected to.
        /// </summary>
        /// <value>The <see cref="XmcProcessingBlock" />.</value>
        public XmcProcessingBlock ProcessingBlock => GetProcessingBlock<XmcProcessingBlock>();

        /// <summary>
        /// Gets the type of the device this data entity is connected to.
        /// </summary>
        /// <value>The device type.</value>
        public override DeviceType DeviceType => ProcessingBlock?.DoIfNotNull(pb => pb.DeviceType);

        /// <summary>
        /// Gets the package the data entity belongs to.
        /// </summary>
        /// <value>The package.</value>
        public override PackageIdentifier Package => XmcGlobalProvider.PackageId;

        /// <summary>
        /// Gets the point.
        /// </summary>
        /// <value>The point.</value>
        public override ch.AlraBex.Lantaria.Common.Configuration.Machinery.IPoint Point => ProcessingBlock?.Point;

        /// <summary>
        /// Gets the quickest update rate.
        /// </summary>
        /// <value>The quickest update rate possible to subscribe to.</value>
        public override TimeSpan QuickestUpdateRate => _quickestUpdateRate;

        /// <summary>
        /// Gets the update rate with which chardware will send the measured values.
        /// </summary>
        /// <value>The update rate.</value>
        public override TimeSpan UpdateRate
        {
            get
            {
                return ProcessingBlock.Card.StandardUpdateRate;
            }
        }

        /// <summary>
        /// Custom user id of the data entity.
        /// </summary>
        public string CustomUserId
        {
            get
            {
                // When no custom id is stored, the automatic id is shown instead, so the getter is
                // never null unless AutoUserId is.
                return _customUserId?.Trim() ?? AutoUserId;
            }
            set
            {
                _customUserId = value;
            }
        }

        [DefaultValue(true)]
        public bool UseAutoUserId { get; set; } = true;
        #endregion PROPERTIES
        #region METHODS

        /// <summary>
        /// Returns a value indicating whether this instance is synchronized with another data entity.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public override bool IsSynchronizedWith(IDataEntity other)
        {
            if (other != null)
            {
                // Server and wavebuffer entities, and device scalar entities, decide
                // synchronization themselves, so the check is handed to them with this entity as
                // argument.
                if (other.DeviceType?.Equals(DeviceType.Server) == true || // Server / Wavebuffer
                   other is XmcDeviceScalarDataEntity)
                {
                    // call Addon synchronize if other is Server or Wavebuffer
                    return other.IsSynchronizedWith(this);
                }
            }

            var otherXmcDataEntity = other as XmcDataEntity;
            if (otherXmcDataEntity != null)
            {
                // Two entities count as synchronized only when their data type categories match
                // and they sit on the same card.
                return otherXmcDataEntity.DataType.GetCategory() == DataType.GetCategory() &&
                    otherXmcDataEntity.ProcessingBlock != null && ProcessingBlock != null &&
                    otherXmcDataEntity.ProcessingBlock.Card == ProcessingBlock.Card;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get the speed reference from processing block
        /// </summary>
        /// <returns></returns>
        protected override IScalarDataEntity GetSpeedReference()
        {
            // Only these three processing block kinds carry a speed reference; any other kind, or
            // no block, gives null.
            var processingBlock = ProcessingBlock as XmcDynamicProcessingBlock;
            if (processingBlock != null)
            {
                return processingBlock.SpeedReference;
            }

            var pbRelateive = ProcessingBlock as XmcDualShaftRelativeProcessingBlock;
            if (pbRelateive != null)
            {
                return pbRelateive.SpeedReference;
            }

            var pbAbsolute = ProcessingBlock as XmcDualShaftAbsoluteProcessingBlock;
            if (pbAbsolute != null)
            {
                return pbAbsolute.SpeedReference;
            }

            return null;
        }
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is XmcDataEntity source)
            {
                UseAutoUserId = source.UseAutoUserId;
                // The raw field is copied, not the property, so an unset custom id stays unset
                // instead of taking the source's automatic id.
                _customUserId = source._customUserId;
            }
        }
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // User id problems are only a warning, while a duplicate name below is an error.
            ConfigurationValidable.ValidateProperty(this, de => de.CustomUserId, ValidationResultLevel.Warning, "CustomUserId", new UserIdValidator<XmcDataEntity>(ConfigurationView.Hardware), results);

            if (ProcessingBlock != null)
            {
                // The names include this entity's own name, so uniqueness means it must appear
                // once among the entities of its processing block.
                var names = ProcessingBlock.GetDataEntities().Select(de => de.Name);
                ConfigurationValidable.ValidateProperty(this, pb => names,
                    ValidationResultLevel.ActivationError, new System.Guid("1a5370e4-9046-45e7-874b-244059fce43b"), nameof(Name),
                    new UniqueInSequenceValidator<XmcDataEntity, string, IEnumerable<String>>(f => Name, _ => names),
                    results);
            }
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);

            // Sensitivity applies only to dynamic input channels, while signal origin applies to
            // dynamic and tacho channels.
            if (XmcMetaData.IsFromInputChannel<XmcDynamicInputChannel>(this))
            {
                collection.Add(XmcMetaData.Sensitivity);
            }

            if (XmcMetaData.IsFromInputChannel<XmcDynamicInputChannel>(this) || XmcMetaData.IsFromInputChannel<XmcTachoInputChannel>(this))
            {
                collection.Add(XmcMetaData.SignalOrigin);
            }
        }
        #endregion METHODS
    }
}
