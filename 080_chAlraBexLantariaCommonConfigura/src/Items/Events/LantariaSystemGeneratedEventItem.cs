using ProtoBuf;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    /// <inheritdoc cref="ILantariaSystemGeneratedEventItem" />
    [ProtoContract]
    public partial class LantariaSystemGeneratedEventItem : LantariaEventItem, ILantariaSystemGeneratedEventItem
    {
        #region Fields

        /// <summary>
        /// Stays null when the event is raised with no parameters, because the constructor stores
        /// only non-empty arrays, so readers of Parameters must allow for null.
        /// </summary>
        [ProtoMember(1)]
        readonly string[] m_parameters;

        /// <summary>
        /// Not serialised: after deserialisation this is null until Configuration is assigned, and
        /// message, level and acknowledgeability all read through it.
        /// </summary>
        [ProtoIgnore]
        ILantariaSystemGeneratedEventEntity m_configuration;

        #endregion

        #region Properties

        /// <inheritdoc />
        public override LantariaEventType Type => LantariaEventType.SystemGenerated;

        /// <inheritdoc />
        public ILantariaSystemGeneratedEventEntity Configuration
        {
            get => GetConfiguration<ILantariaSystemGeneratedEventEntity>();
            set => SetConfiguration(value);
        }

        /// <inheritdoc />
        public string[] Parameters => m_parameters;

        #endregion

        #region Constructors

        // used by protobuf
        protected LantariaSystemGeneratedEventItem() { }

        /// <summary>
        /// Creates a new instance of the <see cref="LantariaSystemGeneratedEventItem" /> class.
        /// </summary>
        /// <param name="entity">The <see cref="ILantariaSystemGeneratedEventEntity" />.</param>
        /// <param name="timeStamp">The time stamp of the event.</param>
        /// <param name="lastUpdate">The last update timestamp.</param>
        /// <param name="comment">The comment that user has added to acknowledge the event.</param>
        /// <param name="isPersisted">Is the event already persisted?</param>
        /// <param name="parameters">The event parameters.</param>
        public LantariaSystemGeneratedEventItem(ILantariaSystemGeneratedEventEntity entity, DateTime timeStamp, DateTime lastUpdate, string comment, bool isPersisted, params string[] parameters)
            : base(entity.Identifier, lastUpdate, isPersisted, comment)
        {
            m_configuration = entity;
            // Only the event time is rounded here; lastUpdate goes to the base unchanged.
            TimeStamp = timeStamp.RoundAtMillisecond();

            // An empty array counts as no parameters, so calling with no trailing arguments leaves
            // Parameters null.
            if (parameters != null && parameters.Length > 0)
            {
                m_parameters = parameters;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="LantariaSystemGeneratedEventItem" /> class.
        /// </summary>
        /// <param name="entity">The <see cref="ILantariaSystemGeneratedEventEntity" />.</param>
        /// <param name="timeStamp">The time stamp of the event.</param>
        /// <param name="parameters">The event parameters.</param>
        public LantariaSystemGeneratedEventItem(ILantariaSystemGeneratedEventEntity entity, DateTime timeStamp, params string[] parameters)
            : this(entity, timeStamp, timeStamp, null, false, parameters)
        { }

        /// <summary>
        /// Creates a new instance of the <see cref="LantariaSystemGeneratedEventItem" /> class.
        /// </summary>
        /// <param name="entity">The <see cref="ILantariaSystemGeneratedEventEntity" />.</param>
        /// <param name="parameters">The event parameters.</param>
        public LantariaSystemGeneratedEventItem(ILantariaSystemGeneratedEventEntity entity, params string[] parameters)
            : this(entity, LantariaEnvironment.Instance.Now, parameters)
        { }

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override bool IsEventAcknowledgeable()
        {
            return m_configuration.Definition.IsAcknowledgeable;
        }

        /// <inheritdoc />
        protected override string GetMessage()
        {
            // Subclasses may replace or rewrite the stored parameters before formatting; returning
            // null skips formatting.
            string[] parameters = GetParameters(Parameters);

            // Without parameters the format is returned verbatim, so placeholders such as {0}
            // appear literally in the message.
            if (parameters == null)
            {
                return m_configuration.Definition.MessageFormat;
            }

            try
            {
                // A placeholder beyond the supplied count throws FormatException, for example {2}
                // with only two parameters.
                return string.Format(m_configuration.Definition.MessageFormat, parameters.Cast<object>().ToArray());
            }
            catch (FormatException)
            {
                // A bad format or too few parameters yields the raw format with a prefix instead
                // of an exception.
                return "Event format error : " + m_configuration.Definition.MessageFormat;
            }
        }

        /// <summary>
        /// Returns the event parameters.
        /// </summary>
        /// <param name="originalParameters">The original parameters.</param>
        /// <returns>
        /// The event parameters.
        /// </returns>
        protected virtual string[] GetParameters(string[] originalParameters)
        {
            return originalParameters;
        }

        /// <inheritdoc />
        protected override LantariaEventLevel GetLevel()
        {
            return m_configuration.Definition.Level;
        }

        /// <inheritdoc />
        protected override T GetConfiguration<T>()
        {
            // The cast fails with InvalidCastException if T is not implemented by the stored
            // configuration.
            return (T)(object)m_configuration;
        }

        /// <inheritdoc />
        protected override void SetConfiguration<T>(T value)
        {
            m_configuration = (ILantariaSystemGeneratedEventEntity)(object)value;
        }

        /// <inheritdoc />
        protected override ILantariaEventItem Clone(DateTime newLastUpdate, string comment, ILantariaEventAcknowledgment acknowledgment, bool isPersisted)
        {
            // The clone shares the same parameter array and keeps the original event time; the
            // acknowledgement is set after construction.
            return new LantariaSystemGeneratedEventItem(m_configuration, TimeStamp, newLastUpdate, comment, isPersisted, Parameters) { Acknowledgment = acknowledgment };
        }

        #endregion
    }
}
