/*
 * Represents one streamed states request. The constructor checks its arguments and at once starts
 * ExecuteRequest as a monitored task named after the request Id. The class holds the reply channel
 * and declares RequestFinished for its owner. Cancel sets a flag, then blocks until that task has
 * ended.
 */
using System;
using System.Threading.Channels;
using System.Threading.Tasks;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ch.AlraBex.Lantaria.Threading;

internal partial class StatesStreamRequest
{
    private static readonly TimeSpan _sendStatesTimeout = TimeSpan.FromMilliseconds(500);
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StatesStreamRequest));

    private const Int32 MAX_PACKET_SIZE = 500;

    private readonly Channel<GetStatesAsyncReply> _responsesBuffer;
    private readonly IStorageManager _storageManager;
    private readonly StatesFilter _statesRequest;
    private readonly CallContext _callContext;
    private readonly Task _task;
    private Boolean _cancel;
    private Int32 _packetNumber = 1;

    public event EventHandler<StatesStreamRequest, EventArgs>? RequestFinished;

    public Guid Id { get; }

    public StatesStreamRequest(Guid requestId, Channel<GetStatesAsyncReply> responsesBuffer, CallContext callContext, IStorageManager storageManager, StatesFilter request)
    {
        Id = requestId;
        _responsesBuffer = responsesBuffer ?? throw new ArgumentNullException(nameof(responsesBuffer));
        _callContext = callContext;
        _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
        _statesRequest = request ?? throw new ArgumentNullException(nameof(request));

        // Started last, so every field is assigned before ExecuteRequest can run on the task.
        _task = MonitoredTask.ExecuteTask(ExecuteRequest, $"{nameof(StatesStreamRequest)}_{Id}_Task");
    }

    public void Cancel()
    {
        _logger.Debug("Cancel for {Id} requested...", Id);
        // Setting the flag alone does not end the task. The Wait below blocks the caller until the
        // task completes, so Cancel can take as long as the task needs to finish.
        _cancel = true;

        _task.Wait();
        _logger.Debug("Cancel for {Id} requested...Cancelled", Id);
    }
}
