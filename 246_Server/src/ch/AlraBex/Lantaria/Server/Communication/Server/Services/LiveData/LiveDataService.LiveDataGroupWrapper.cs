using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.LiveData
{
    public partial class LiveDataService
    {
        private partial class LiveDataGroupWrapper
        {
            public bool TrySendLiveData(IEnumerable<ILantariaDataItem> items)
            {
                var streamChannel = _streamChannel;
                var liveDataGroup = LiveDataGroup;
                if (streamChannel == null || liveDataGroup == null)
                {
                    return false;
                }

                if (streamChannel.Writer.TryWrite(new LiveDataReply(liveDataGroup.GroupId, items.ToList())))
                {
                    if (_clientDoNotFollow)
                    {
                        _clientDoNotFollow = false;
                        _logger.Information("Client follows the live data of group {GroupId} again", liveDataGroup.GroupId);
                    }

                    return true;
                }

                if (!_clientDoNotFollow)
                {
                    _clientDoNotFollow = true;
                    _logger.Warning("Client does not follow the live data of group {GroupId}, data items are dropped", liveDataGroup.GroupId);
                }

                return false;
            }
        }
    }
}
