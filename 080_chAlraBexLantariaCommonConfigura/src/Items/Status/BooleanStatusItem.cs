using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    /// <summary>
    /// ProtoMember 1 here is numbered separately from the base's members; LantariaStatusItem holds its
    /// own tags 1 and 2.
    /// </summary>
    [ProtoContract]
    public class BooleanStatusItem : LantariaStatusItem, ILantariaStatusItem<bool>
    {
        [ProtoMember(1)]        
        public bool Value { get; set; }

        /// <summary>
        /// For protobuf-net.
        /// </summary>
        private BooleanStatusItem()
        {
        }

        public BooleanStatusItem(ILantariaStatusEntityIdentifier entityIdentifier, System.DateTime timestamp, bool value)
            : base(entityIdentifier, timestamp)
        {
            this.Value = value;
        }
    }
}
