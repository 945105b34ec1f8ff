/*
 * Abstract, protobuf-serialized base for data items. It keeps the entity identifier, timestamp,
 * severity levels and an optional cached rotation direction, while subclasses supply the
 * configuration entity, data type, package, speed and quality. The item identifier is rebuilt on
 * each read from the entity identifier and timestamp. Setting the configuration through
 * ILantariaDataItem both passes the entity to the subclass and replaces the stored entity
 * identifier. Rotation direction is resolved lazily from the configuration's machinery hierarchy
 * and cached once it is a definite direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Localization;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    /// <summary>
    /// A common base class for all the Lantaria data items.
    /// </summary>
    [ProtoContract]
    public abstract partial class LantariaDataItem : ILantariaDataItem
    {
        public ILantariaDataEntityIdentifier EntityIdentifier
        {
            get { return _entityIdentifier; }
            set { _entityIdentifier = value; }
        }
        public ILantariaDataItemIdentifier Identifier
        {
            // Returns a new object on every read, but it compares by entity identifier and
            // timestamp, so two reads are equal without being the same instance.
            get { return new LantariaDataItemIdentifier(EntityIdentifier, TimeStamp); }
        }
        /// <summary>
        /// Size that DataSize reports for this base class; subclasses may override DataSize.
        /// </summary>
        private const int LOCAL_SIZE = 8 + 8 + 1;
        /// <summary>
        /// The protobuf field numbers 1 to 5 are part of the stored format, so renumbering them
        /// stops earlier serialized items from being read back correctly. Null here means the
        /// direction is not yet known.
        /// </summary>
        [ProtoMember(1)] private RotationDirection? _rotationDirection;
        [ProtoMember(2)] private DateTime _timeStamp;
        [ProtoMember(3)] private ILantariaDataEntityIdentifier _entityIdentifier;
        [ProtoMember(4)] private SeverityLevel _severityLevel;
        [ProtoMember(5)] private SeverityLevel _protectionSeverityLevel;

        public abstract bool IsSpeedAvailable { get; }
        public abstract float Speed { get; }
        public abstract DataType DataType { get; }
        public abstract PackageIdentifier Package { get; }
        public abstract bool HasMeasurement { get; }

        IDataEntity ILantariaDataItem.Configuration
        {
            get { return GetConfiguration<IDataEntity>(); }
            set
            {
                SetConfiguration(value);
                // The subclass decides which entity it keeps, while the identifier is taken
                // straight from value; a null configuration also clears the identifier.
                _entityIdentifier = value?.Identifier;
            }
        }

        /// <summary>
        /// GetItemColor and RotationDirection treat a null result as "no configuration".
        /// </summary>
        protected abstract T GetConfiguration<T>() where T : class, IDataEntity;
        protected abstract void SetConfiguration<T>(T configuration) where T : class, IDataEntity;

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            private set { _timeStamp = value; }
        }

        public RotationDirection RotationDirection
        {
            get
            {
                if (_rotationDirection.HasValue)
                {
                    return _rotationDirection.Value;
                }
                else
                {
                    // Walks the configuration's machinery hierarchy, flattens its levels into one
                    // list and takes the first MachineComponent's rotation direction. A missing
                    // configuration or a hierarchy without a component yields Unknown.
                    var tempRotationDirection = GetConfiguration<IDataEntity>()?
                        .GetObjectHierarchy(ConfigurationView.Machinery)
                        .Aggregate(new List<IConfigurationNode>(), (s, l) => { s.AddRange(l); return s; })
                        .OfType<MachineComponent>()
                        .FirstOrDefault()?
                        .GetMachineryRotationDirection() ?? RotationDirection.Unknown;

                    // Only Clockwise and CounterClockwise are cached. Unknown or any other value
                    // is looked up again on the next read, for example after a configuration has
                    // been set.
                    switch (tempRotationDirection)
                    {
                        // valid value to return
                        case RotationDirection.CounterClockwise:
                        case RotationDirection.Clockwise:
                            _rotationDirection = tempRotationDirection;
                            return _rotationDirection.Value;

                        // default cases
                        case RotationDirection.Unknown:
                        default:
                            return tempRotationDirection;
                    }
                }
            }

            set
            {
                // An explicit set, including Unknown, fills the cache, so the hierarchy lookup is
                // bypassed from then on.
                _rotationDirection = value;
            }
        }

        public SeverityLevel SeverityLevel
        {
            get { return _severityLevel; }
            set { _severityLevel = value; }
        }
        public SeverityLevel MonitoringSeverityLevel
        {
            // Alias of SeverityLevel; both read and write the same field.
            get { return SeverityLevel; }
            set { SeverityLevel = value; }
        }

        public SeverityLevel ProtectionSeverityLevel
        {
            get { return _protectionSeverityLevel; }
            set { _protectionSeverityLevel = value; }
        }

        public virtual long DataSize
        {
            get { return LOCAL_SIZE; }
        }

        public LantariaQuality Quality
        {
            get { return GetQuality(); }
        }

        public IEnumerable<string> QualityErrors
        {
            get { return GetQualityErrors(); }
        }

        ILantariaEntityIdentifier ILantariaItem.EntityIdentifier
        {
            get { return EntityIdentifier; }
        }

        ILantariaItemIdentifier ILantariaItem.Identifier
        {
            get { return Identifier; }
        }

        LantariaItemType ILantariaItem.Type
        {
            get { return LantariaItemType.Data; }
        }

        protected LantariaDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp)
        {
            // A null identifier throws here, so items built through this constructor start with an
            // entity identifier. ProtectionSeverityLevel keeps the enum's default value.
            EntityIdentifier = identifier ?? throw new ArgumentNullException("identifier");
            TimeStamp = timeStamp;

            // Default
            SeverityLevel = SeverityLevel.NotApplicable;
        }

        /// <summary>
        /// used by protobuf when deserializing. will be overriden immediately with the values of the deserialized item
        /// </summary>
        protected LantariaDataItem() { }

        public override string ToString()
        {
            return $"[{GetType().Name}: TimeStamp: {TimeStamp}, IsSpeedAvailable: {IsSpeedAvailable}, ConfigurationId: {EntityIdentifier?.Id}]";
        }

        /// <summary>
        /// calculates the alarm color of the specified data item.
        /// Using <paramref name="useOnlySeverityLevel"/> true will ignore any <see cref="LantariaQuality"/> violations
        /// </summary>
        public virtual Color GetItemColor(bool useOnlySeverityLevel)
        {
            var configuration = GetConfiguration<IDataEntity>();
            // Uses the configuration's own severity colour mapping when a configuration exists,
            // and otherwise falls back to the severity level's default colour.
            return configuration != null ? configuration.GetSeverityColor(SeverityLevel) : SeverityLevel.GetColor();
        }

        protected virtual LantariaQuality GetQuality()
        {
            // The base class reports Good quality and no errors; subclasses override both to
            // report quality problems.
            return LantariaQuality.Good;
        }

        protected virtual IEnumerable<string> GetQualityErrors()
        {
            return new List<string>();
        }
    }
}
