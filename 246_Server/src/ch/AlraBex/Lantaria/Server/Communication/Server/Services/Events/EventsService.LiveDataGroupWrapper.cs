using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Events
{
    public partial class EventsService
    {
        private partial class LiveDataGroupWrapper
        {
            public bool TrySendLiveEvents(IEnumerable<EventItemNotification> items)
            {
                var streamChannel = _streamChannel;
                var liveEventsGroup = LiveEventsGroup;
                if (streamChannel == null || liveEventsGroup == null)
                {
                    return false;
                }

                if (streamChannel.Writer.TryWrite(new LiveEventsReply(liveEventsGroup.GroupId, items.ToList())))
                {
                    if (_clientDoNotFollow)
                    {
                        _clientDoNotFollow = false;
                        _logger.Information("Client follows the live events of group {GroupId} again", liveEventsGroup.GroupId);
                    }

                    return true;
                }

                if (!_clientDoNotFollow)
                {
                    _clientDoNotFollow = true;
                    _logger.Warning("Client does not follow the live events of group {GroupId}, events are dropped", liveEventsGroup.GroupId);
                }

                return false;
            }
        }
    }
}
