using ch.AlraBex.Lantaria.Resources;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
   [ProtoContract]
   public partial class LantariaSystemGeneratedEventDefinition : LantariaEventDefinition, ILantariaSystemGeneratedEventDefinition
   {
       public const string RESOURCE_MSG_KEY = "msg";

       #region Fields
       [ProtoMember(1)]
       private readonly LantariaEventLevel _level;

       /// <summary>
       /// Null means no explicit choice, so IsAcknowledgeable falls back to the level default.
       /// </summary>
       [ProtoMember(2)]
       private readonly bool? _isAcknowledgeable;

       /// <summary>
       /// Not readonly: the message is cached on first read, and a deserialised value takes
       /// precedence over the resource lookup.
       /// </summary>
       [ProtoMember(3)]
       private string _messageFormat;
       #endregion

       #region Implementation of ILantariaSystemGeneratedEventDefinition

        /// <inheritdoc />
        public string MessageFormat
        {
            get
            {
                // Looked up by key "msg", the definition Id, and the resource set
                // "ResourcesEventDefinitionsProvider".
                return _messageFormat ?? (_messageFormat = LantariaResourceHelper.GetString(new LantariaResourceIdentifier("msg", Id, $"Resources{nameof(EventDefinitionsProvider)}")));
            }
        }

        /// <inheritdoc />
        public LantariaEventLevel Level => _level;

       /// <inheritdoc />
       public bool IsAcknowledgeable => _isAcknowledgeable ?? GetDefaultIsAcknowledgeable();

       #endregion

        /// <summary>
        /// Information is not acknowledgeable by default, while Warning and Error are. Any other
        /// level throws NotSupportedException when IsAcknowledgeable is read without an explicit
        /// value.
        /// </summary>
        private bool GetDefaultIsAcknowledgeable()
        {
            switch (_level)
            {
                case LantariaEventLevel.Information: return false;
                case LantariaEventLevel.Warning:
                case LantariaEventLevel.Error: return true;
                default: throw new NotSupportedException();
            }
        }


        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="LantariaSystemGeneratedEventDefinition" /> class.
        /// </summary>
        /// <param name="id">The identifier of the event.</param>
        /// <param name="dataDomain">The data domain.</param>
        /// <param name="level">The event level.</param>
        /// <param name="isAcknowledgeable">Is the event be acknowledgeable?</param>
        public LantariaSystemGeneratedEventDefinition(Guid id, DataDomain dataDomain, LantariaEventLevel level, bool isAcknowledgeable)
            : this(id, dataDomain, level)
        {
            // An explicit value overrides the level default, for example an Information event that
            // must be acknowledged.
            _isAcknowledgeable = isAcknowledgeable;
        }

       public LantariaSystemGeneratedEventDefinition(Guid id, DataDomain dataDomain, LantariaEventLevel level)
           :base (id, dataDomain)
        {
            _level = level;
            // Null selects the level-based default.
            _isAcknowledgeable = null;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="LantariaSystemGeneratedEventDefinition" /> class.
        /// </summary>
        /// <param name="id">The identifier of the event.</param>
        /// <param name="dataDomain">The data domain.</param>
        /// <param name="level">The event level.</param>
        /// <param name="isAcknowledgeable">Is the event be acknowledgeable?</param>
        public LantariaSystemGeneratedEventDefinition(string id, DataDomain dataDomain, LantariaEventLevel level, bool isAcknowledgeable)
            : this(new Guid(id), dataDomain, level, isAcknowledgeable)
        { }

        /// <summary>
        /// new Guid(string) throws FormatException for text that is not a GUID, so a bad id fails
        /// at construction.
        /// </summary>
        public LantariaSystemGeneratedEventDefinition(string id, DataDomain dataDomain, LantariaEventLevel level)
            : this(new Guid(id), dataDomain, level)
        { }

        private LantariaSystemGeneratedEventDefinition() { }

       #endregion
    }
}
