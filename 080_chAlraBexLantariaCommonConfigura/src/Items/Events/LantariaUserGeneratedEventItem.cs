/*
 * Event item for user-created events: unlike items driven by a definition, it stores its own
 * message, level, acknowledgeable flag and user as protobuf fields 1 to 4 and returns them from
 * the base class hooks. The configuration entity is excluded from serialization and is held only
 * in memory. Clone builds a new instance from the same stored data, changing only the last update,
 * comment, persisted flag and acknowledgment, because the fields cannot be modified in place.
 */
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    [ProtoContract]
    public class LantariaUserGeneratedEventItem : LantariaEventItem, ILantariaUserGeneratedEventItem
    {
        #region Fields

        [ProtoMember(1)]
        readonly string m_message = null;

        [ProtoMember(2)]
        readonly LantariaEventLevel m_level;

        [ProtoMember(3)]
        readonly bool m_isAcknowledgeable;

        [ProtoMember(4)]
        readonly string m_user = null;

        /// <summary>
        /// Excluded from serialization, so after deserialization Configuration is null until
        /// assigned through its setter.
        /// </summary>
        [ProtoIgnore]
        ILantariaUserGeneratedEventEntity m_configuration;

        #endregion

        /// <summary>
        /// Hides the base Configuration to expose the user-generated entity type; both accessors go
        /// through the overridden generic hooks below.
        /// </summary>
        public new ILantariaUserGeneratedEventEntity Configuration
        {
            get => GetConfiguration<ILantariaUserGeneratedEventEntity>();
            set => SetConfiguration(value);
        }

        /// <summary>
        /// Hides the base TimeStamp so that assignments made through this class are rounded to the
        /// millisecond; assignments made through the base property skip this rounding.
        /// </summary>
        public new DateTime TimeStamp
        {
            get => base.TimeStamp;
            private set => base.TimeStamp = value.RoundAtMillisecond();
        }

        public string User => m_user;

        public override LantariaEventType Type => LantariaEventType.UserGenerated;

        LantariaUserGeneratedEventItem() { }

        /// <summary>
        /// entity must not be null, because entity.Identifier is read in the base call before the
        /// body runs.
        /// </summary>
        public LantariaUserGeneratedEventItem(ILantariaUserGeneratedEventEntity entity,
                                         DateTime timestamp,
                                         LantariaEventLevel eventLevel,
                                         bool isAcknowledgeable,
                                         string comment,
                                         string message,
                                         string user,
                                         DateTime lastUpdate,
                                         bool isPersisted) 
            : base(entity.Identifier, lastUpdate, isPersisted, comment)
        {
                // Uses the hiding setter above, so the stored timestamp is the rounded value.
                TimeStamp = timestamp;
                m_level = eventLevel;
                m_isAcknowledgeable = isAcknowledgeable;
                m_message = message;
                m_configuration = entity;
                m_user = user;
        }

        #region Overrides

        protected override bool IsEventAcknowledgeable()
        {
            return m_isAcknowledgeable;
        }

        protected override string GetMessage()
        {
            return m_message;
        }

        protected override LantariaEventLevel GetLevel()
        {
            return m_level;
        }

        protected override T GetConfiguration<T>()
        {
            return (T)(object)m_configuration;
        }

        protected override void SetConfiguration<T>(T value)
        {
            // A value that does not implement ILantariaUserGeneratedEventEntity throws
            // InvalidCastException; null is accepted.
            m_configuration = (ILantariaUserGeneratedEventEntity)(object)value;
        }

        protected override ILantariaEventItem Clone(DateTime newLastUpdate, string comment, ILantariaEventAcknowledgment acknowledgment, bool isPersisted)
        {
            // The timestamp passed here is already rounded, so rounding it again in the
            // constructor should leave it unchanged.
            return new LantariaUserGeneratedEventItem(
                m_configuration,
                TimeStamp,
                m_level,
                IsAcknowledgeable,
                comment,
                Message,
                User,
                newLastUpdate,
                isPersisted)
            { Acknowledgment = acknowledgment };
        }

        #endregion
    }
}
