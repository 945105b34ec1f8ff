/*
 * Status item that carries a string value on top of the entity identifier and timestamp kept by
 * LantariaStatusItem; the value is stored as given, including null.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    [ProtoContract]
    public class TextStatusItem : LantariaStatusItem, ILantariaStatusItem<string>
    {
        [ProtoMember(1)]        
        public string Value { get; set; }

        private TextStatusItem()
        {
        }

        public TextStatusItem(ILantariaStatusEntityIdentifier entityIdentifier, System.DateTime timestamp, string value)
            : base(entityIdentifier, timestamp)
        {
            this.Value = value;
        }
    }
}
