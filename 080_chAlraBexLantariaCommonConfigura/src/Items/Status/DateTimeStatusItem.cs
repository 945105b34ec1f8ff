/*
 * Status item that carries a DateTime value on top of the entity identifier and timestamp kept by
 * LantariaStatusItem; Value stays settable after construction while the base fields are fixed.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    [ProtoContract]
    public class DateTimeStatusItem : LantariaStatusItem, ILantariaStatusItem<System.DateTime>
    {
        [ProtoMember(1)]        
        public System.DateTime Value { get; set; }

        private DateTimeStatusItem()
        {
        }

        public DateTimeStatusItem(ILantariaStatusEntityIdentifier entityIdentifier, System.DateTime timestamp, System.DateTime value)
            : base(entityIdentifier, timestamp)
        {
            this.Value = value;
        }
    }
}
