/*
 * Holds the state of one asynchronous events request, whose replies go to a channel buffer. The
 * constructor checks its arguments and then starts ExecuteRequest as a monitored task at once, so
 * a request runs from the moment it is built. Cancel sets a flag and blocks on that task, so
 * callers return only after the task has ended. Owners can tell requests apart by Id and subscribe
 * to RequestFinished.
 */
using System;
using System.Threading.Channels;
using System.Threading.Tasks;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Events
{
    internal partial class EventAsyncRequest
    {
        private static readonly TimeSpan _sendEventsTimeout = TimeSpan.FromMilliseconds(500);
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof (GetEventsRequest));

        private const int MAX_PACKET_SIZE = 500;
        private readonly Channel<GetEventsAsyncReply> _responsesBuffer;
        private readonly CallContext _callContext;
        private readonly IStorageManager _storageManager;
        private readonly EventFilter _filter;
        private readonly Task _task;
        /// <summary>
        /// Packet numbering starts at 1, not 0.
        /// </summary>
        private int _packetNumber = 1;
        /// <summary>
        /// Set to true by Cancel just before it waits on the task.
        /// </summary>
        private bool _cancel;

        public event EventHandler<EventAsyncRequest, System.EventArgs> RequestFinished;

        public Guid Id { get; }

//---------------------------------------------------------------------------------------------------

        public EventAsyncRequest(Guid requestId, Channel<GetEventsAsyncReply> responsesBuffer,
            CallContext callContext, IStorageManager storageManager, EventFilter request)
        {
            Id = requestId;
            _responsesBuffer = responsesBuffer ?? throw new ArgumentNullException(nameof(responsesBuffer));
            _callContext = callContext;
            _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
            _filter = request ?? throw new ArgumentNullException(nameof(request));
            // Started last, because the task may begin running at once and uses the fields
            // assigned above.
            _task = MonitoredTask.ExecuteTask(ExecuteRequest, $"GetEventsRequest task with Id {Id}");
        }

//---------------------------------------------------------------------------------------------------

        public void Cancel()
        {
            _logger.Debug("Stopping request {id}", Id);
            // The flag must be set before Wait; otherwise Wait would block until the request
            // finished on its own.
            _cancel = true;
            _task.Wait();
            _logger.Debug("Request {id} stopped", Id);
        }
    }
}
