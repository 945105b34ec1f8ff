/*
 * Abstract base for a single event occurrence, holding its time stamp, last update, persisted
 * flag, comment, entity identifier and acknowledgment, all as protobuf members. Subclasses supply
 * the message, level, acknowledgeability, typed configuration storage and the concrete Clone. The
 * item exposes no public setters for comment, last update or the persisted flag. Changes go
 * through the Clone overloads, which build a new item, and all but Clone() stamp it with the
 * environment's current time as the new last update. GetInfo pairs the item's identifier with its
 * last update.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    [ProtoContract]
    public abstract class LantariaEventItem : ILantariaEventItem
    {
        [ProtoMember(1)] private DateTime _timeStamp;

        [ProtoMember(2)] private readonly DateTime _lastUpdate;

        [ProtoMember(3)] private readonly bool _isEditable;

        [ProtoMember(4)] private readonly string _comment;

        public abstract LantariaEventType Type { get; }

        [ProtoMember(5)]
        public ILantariaEventEntityIdentifier EntityIdentifier { get; set; }

        /// <summary>
        /// A new identifier struct is built on every read. That struct rounds the time stamp at the
        /// millisecond, while TimeStamp itself is returned unrounded.
        /// </summary>
        public ILantariaEventItemIdentifier Identifier =>
            new LantariaEventItemIdentifier(EntityIdentifier, _timeStamp);

        public ILantariaEventEntity Configuration
        {
            get { return GetConfiguration<ILantariaEventEntity>(); }
            set
            {
                SetConfiguration(value);
                // Keeps EntityIdentifier in step with the entity. Assigning null clears it.
                EntityIdentifier = value?.Identifier;
            }
        }

        public DateTime TimeStamp
        {
            get => _timeStamp;
            protected set => _timeStamp = value;
        }

        public string Message => GetMessage();

        public LantariaEventLevel Level => GetLevel();

        public string Comment => _comment;

        public DateTime LastUpdate => _lastUpdate;

        public bool IsEditable => _isEditable;
        /// <summary>
        /// Persisted and editable are the same flag, both set from the constructor's isPersisted.
        /// </summary>
        public bool IsPersisted => IsEditable;
        /// <summary>
        /// True only for a persisted item that the subclass allows to be acknowledged and that has
        /// no Acknowledgment yet.
        /// </summary>
        public bool IsAcknowledgeable => IsEditable && IsEventAcknowledgeable() && !Acknowledged;

        public bool Acknowledged => Acknowledgment != null;

        [ProtoMember(6)]
        public ILantariaEventAcknowledgment Acknowledgment { get; set; }

        protected abstract bool IsEventAcknowledgeable();

        protected abstract string GetMessage();

        protected abstract LantariaEventLevel GetLevel();

        protected abstract T GetConfiguration<T>() where T : ILantariaEventEntity;

        protected abstract void SetConfiguration<T>(T value) where T : ILantariaEventEntity;

        protected abstract ILantariaEventItem Clone(DateTime newLastUpdate, string comment,
            ILantariaEventAcknowledgment acknowledgment, bool isPersisted);

        #region ILantariaItem implementation

        LantariaItemType ILantariaItem.Type => LantariaItemType.Event;

        ILantariaEntityIdentifier ILantariaItem.EntityIdentifier => EntityIdentifier;

        ILantariaItemIdentifier ILantariaItem.Identifier => Identifier;

        #endregion ILantariaItem implementation

        protected LantariaEventItem()
        {
        }

        protected LantariaEventItem(ILantariaEventEntityIdentifier entityIdentifier, DateTime lastUpdate, bool isPersisted,
            string comment = null)
        {
            EntityIdentifier = entityIdentifier ?? throw new ArgumentNullException(nameof(entityIdentifier));
            // Rounded at the millisecond so the value matches after a round-trip through storage.
            _lastUpdate = lastUpdate.RoundAtMillisecond();
            _isEditable = isPersisted;
            _comment = comment;
        }

        public LantariaEventItemInfo GetInfo()
        {
            return new LantariaEventItemInfo(Identifier, LastUpdate);
        }

        public ILantariaEventItem CloneAsPersisted()
        {
            // Forces the persisted flag to true and stamps the current time, keeping the comment
            // and acknowledgment.
            return Clone(LantariaEnvironment.Instance.Now, Comment, Acknowledgment, isPersisted: true);
        }

        public ILantariaEventItem Clone()
        {
            // The only overload that keeps the existing LastUpdate, which gives an unchanged copy.
            return Clone(LastUpdate, Comment, Acknowledgment, IsPersisted);
        }

        public ILantariaEventItem Clone(string comment)
        {
            // Replaces the comment and stamps the current time as the last update.
            return Clone(LantariaEnvironment.Instance.Now, comment, Acknowledgment, IsPersisted);
        }

        public ILantariaEventItem Clone(ILantariaEventAcknowledgment acknowledgment)
        {
            return Clone(LantariaEnvironment.Instance.Now, Comment, acknowledgment, IsPersisted);
        }
    }
}
