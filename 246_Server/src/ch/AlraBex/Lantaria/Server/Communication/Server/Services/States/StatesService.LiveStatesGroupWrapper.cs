using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.States
{
    public partial class StatesService
    {
        private partial class LiveStatesGroupWrapper
        {
            public bool TrySendLiveStates(IEnumerable<StateItemNotification> items)
            {
                var streamChannel = _streamChannel;
                var liveStatesGroup = LiveStatesGroup;
                if (streamChannel == null || liveStatesGroup == null)
                {
                    return false;
                }

                if (streamChannel.Writer.TryWrite(new LiveStatesReply(liveStatesGroup.GroupId, items.ToList())))
                {
                    if (_clientDoNotFollow)
                    {
                        _clientDoNotFollow = false;
                        _logger.Information("Client follows the live states of group {GroupId} again", liveStatesGroup.GroupId);
                    }

                    return true;
                }

                if (!_clientDoNotFollow)
                {
                    _clientDoNotFollow = true;
                    _logger.Warning("Client does not follow the live states of group {GroupId}, states are dropped", liveStatesGroup.GroupId);
                }

                return false;
            }
        }
    }
}
