/*
 * Common base for typed status items that holds the entity identifier and timestamp, reports every
 * item as LantariaItemType.Status, and derives its identifier from those two fields.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    [ProtoContract]
    public abstract class LantariaStatusItem : ILantariaStatusItem
    {
        [ProtoMember(1)]
        private readonly ILantariaStatusEntityIdentifier _entityIdentifier;
        [ProtoMember(2)]
        private readonly System.DateTime _timestamp;

        public ILantariaStatusEntityIdentifier EntityIdentifier => _entityIdentifier;

        /// <summary>
        /// A new identifier object is built on each read, so two reads give separate instances
        /// carrying the same entity and timestamp.
        /// </summary>
        public ILantariaStatusItemIdentifier Identifier => new LantariaStatusItemIdentifier(this._entityIdentifier, this._timestamp);

        public System.DateTime TimeStamp => this._timestamp;

        public LantariaItemType Type => LantariaItemType.Status;

        ILantariaEntityIdentifier ILantariaItem.EntityIdentifier => EntityIdentifier;

        ILantariaItemIdentifier ILantariaItem.Identifier => Identifier;

        protected LantariaStatusItem()
        {
        }

        protected LantariaStatusItem(ILantariaStatusEntityIdentifier entityIdentifier, System.DateTime timestamp)
        {
            _entityIdentifier = entityIdentifier;
            // The value returned by RoundAtMillisecond is stored, and that stored value is what
            // both TimeStamp and Identifier expose.
            _timestamp = timestamp.RoundAtMillisecond();
        }
    }
}
