using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;

internal partial class StatesStreamRequest
{
    private async Task ExecuteRequest()
    {
        try
        {
            using (var reader = new StatesReader(_storageManager, _statesRequest))
            {
                if (!await SendPacket(null, DataPacketIdentifier.FirstPacket))
                {
                    return;
                }

                var states = new List<ILantariaStateItem>(MAX_PACKET_SIZE);
                while (reader.TryRead(out var stateItem))
                {
                    if (IsCancelled)
                    {
                        await SendPacket(null, DataPacketIdentifier.CancelPacket);
                        return;
                    }

                    states.Add(stateItem!);
                    if (states.Count >= MAX_PACKET_SIZE)
                    {
                        if (!await SendPacket(states, DataPacketIdentifier.IntermediatePacket))
                        {
                            return;
                        }

                        states = new List<ILantariaStateItem>(MAX_PACKET_SIZE);
                    }
                }

                if (await SendPacket(states, DataPacketIdentifier.IntermediatePacket))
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

    private async Task<bool> SendPacket(IEnumerable<ILantariaStateItem> states, DataPacketIdentifier packetId)
    {
        var reply = new GetStatesAsyncReply(Id, states, packetId, _packetNumber);
        while (!_responsesBuffer.Writer.TryWrite(reply))
        {
            if (IsCancelled)
            {
                return false;
            }

            using (var timeout = new CancellationTokenSource(_sendStatesTimeout))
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
