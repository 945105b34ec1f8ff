using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Events
{
    internal partial class EventAsyncRequest
    {
        private async Task ExecuteRequest()
        {
            try
            {
                using (var reader = new EventsReaderWatchdog(_storageManager, _filter))
                {
                    if (!await SendPacket(null, DataPacketIdentifier.FirstPacket))
                    {
                        return;
                    }

                    var events = new List<ILantariaEventItem>(MAX_PACKET_SIZE);
                    while (reader.TryRead(out var eventItem))
                    {
                        if (IsCancelled)
                        {
                            await SendPacket(null, DataPacketIdentifier.CancelPacket);
                            return;
                        }

                        events.Add(eventItem);
                        if (events.Count >= MAX_PACKET_SIZE)
                        {
                            if (!await SendPacket(events, DataPacketIdentifier.IntermediatePacket))
                            {
                                return;
                            }

                            events = new List<ILantariaEventItem>(MAX_PACKET_SIZE);
                        }
                    }

                    if (await SendPacket(events, DataPacketIdentifier.IntermediatePacket))
                    {
                        await SendPacket(null, DataPacketIdentifier.LastPacket);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Request {id} failed", Id);
                await SendPacket(null, DataPacketIdentifier.ErrorPacket);
            }
            finally
            {
                _responsesBuffer.Writer.TryComplete();
                RequestFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        private bool IsCancelled => _cancel || _callContext.CancellationToken.IsCancellationRequested;

        private async Task<bool> SendPacket(IEnumerable<ILantariaEventItem> events, DataPacketIdentifier packetId)
        {
            var reply = new GetEventsAsyncReply(Id, events, packetId, _packetNumber);
            while (!_responsesBuffer.Writer.TryWrite(reply))
            {
                if (IsCancelled)
                {
                    return false;
                }

                using (var timeout = new CancellationTokenSource(_sendEventsTimeout))
                {
                    try
                    {
                        if (!await _responsesBuffer.Writer.WaitToWriteAsync(timeout.Token))
                        {
                            return false;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
            }

            if (packetId == DataPacketIdentifier.FirstPacket || packetId == DataPacketIdentifier.IntermediatePacket)
            {
                _packetNumber++;
            }

            return true;
        }
    }
}
