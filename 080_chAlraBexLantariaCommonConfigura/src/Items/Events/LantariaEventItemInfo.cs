/*
 * Serializable pair of an event item identifier and the last update time known for that item, as
 * produced by LantariaEventItem.GetInfo.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    [ProtoContract]
    public struct LantariaEventItemInfo
    {
        [ProtoMember(1)]
        public ILantariaEventItemIdentifier Identifier { get; set; }

        [ProtoMember(2)]
        public DateTime LastKnownUpdate { get; set; }

        public LantariaEventItemInfo(ILantariaEventItemIdentifier identifier, DateTime lastKnownUpdate)
        {
            Identifier = identifier;
            LastKnownUpdate = lastKnownUpdate;
        }
    }
}
