/*
 * Carries a sequence of event items as a protobuf-net message under field tag 1.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
    [ProtoContract]
    public class GetEventsReply
    {
        [ProtoMember(1)]
        public IEnumerable<ILantariaEventItem> Events { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private GetEventsReply () { }

        public GetEventsReply (IEnumerable<ILantariaEventItem> events)
        {
            // Stores the sequence with no null check.
            Events = events;
        }
    }
}
