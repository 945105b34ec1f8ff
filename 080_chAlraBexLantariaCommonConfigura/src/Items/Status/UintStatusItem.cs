/*
 * Status item that carries an unsigned integer value, with the entity identifier and timestamp
 * handled by LantariaStatusItem and Value left settable after construction.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    [ProtoContract]
    public class UintStatusItem: LantariaStatusItem, ILantariaStatusItem<uint>
    {
        [ProtoMember(1)]        
        public uint Value { get; set; }

        private UintStatusItem()
        {
        }

        public UintStatusItem(ILantariaStatusEntityIdentifier entityIdentifier, System.DateTime timestamp, uint value)
            : base(entityIdentifier, timestamp)
        {
            this.Value = value;
        }
    }
}
