/*
 * Wraps one event filter as a protobuf-net message under field tag 1.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
    [ProtoContract]
    public class GetEventsRequest
    {
        [ProtoMember(1)]
        public EventFilter Filter { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private GetEventsRequest () { }

        public GetEventsRequest (EventFilter filter)
        {
            // Unlike GetEventsCountRequest, this constructor accepts a null filter and stores it.
            Filter = filter;
        }
    }
}
