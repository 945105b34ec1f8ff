/*
 * Fans notifications of type T out to subscribed gRPC streaming calls, and also consumes such a
 * stream on the client side. Subscribe gives each call its own bounded channel, keyed by
 * SubscriptionsIdentifier, and returns it as the call's response stream. Notify offers each
 * notification to every registered channel without waiting. Unsubscribe, the end of the call and
 * Dispose complete the channel so the stream ends. Every access to the map holds a lock on the
 * dictionary itself.
 */
using System.Threading.Channels;
using Channel = System.Threading.Channels.Channel;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.Threading;
using Grpc.Core;
namespace ch.AlraBex.Lantaria.Communication;

public partial class NotificationsHandler<T> : IDisposable
{
    private readonly string _notificationName;
    /// <summary>
    /// Keys compare by Guid, so two identifier instances with the same Guid count as the same
    /// subscription.
    /// </summary>
    private readonly Dictionary<SubscriptionsIdentifier, NormalChannelCallContext> _contextByIdentifier = new();
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(NotificationsHandler<T>));

    public NotificationsHandler(string notificationName)
    {
        _notificationName = notificationName;
    }

    public static Task HandleNotificationsAsync(IAsyncEnumerable<T> notificationsStream,
        Action<T> actionToExecute, CallContext callContext)
    {
        // Returns the monitored task at once. A Cancelled status is how a subscription normally
        // ends and is not logged; other errors are logged and not rethrown.
        return MonitoredTask.ExecuteTask(async () =>
        {
            try
            {
                await foreach (var Notification in notificationsStream.WithCancellation(callContext.CancellationToken))
                {
                    actionToExecute(Notification);
                }
            }
            catch (RpcException Ex)
            {
                if (Ex.StatusCode != StatusCode.Cancelled)
                {
                    _logger.Error(Ex);
                }
            }
            catch (Exception Ex)
            {
                _logger.Error(Ex);
            }
        }, nameof(NotificationsHandler<T>) + "." + nameof(HandleNotificationsAsync));
    }

    public IAsyncEnumerable<T> Subscribe(SubscriptionsIdentifier identifier, CallContext callContext)
    {
        if (identifier is null)
        {
            throw new ArgumentNullException(nameof(identifier));
        }

        if (callContext.ServerCallContext is null)
        {
            throw new ArgumentNullException(nameof(callContext));
        }

        // _capacity bounds each subscriber's channel; once a channel is full, writes to it fail
        // instead of waiting.
        var Context = new NormalChannelCallContext(callContext, _capacity);
        lock (_contextByIdentifier)
        {
            // The callback ties removal to the end of the call. It removes only this call's own
            // context, so a rejected duplicate or an ended call leaves another call's subscription
            // under the same identifier in place. If the token is already cancelled, the callback
            // runs inline on this thread. The lock is reentrant, so this does not deadlock; it
            // finds nothing to remove yet.
            callContext.ServerCallContext.CancellationToken.Register(() =>
            {
                lock (_contextByIdentifier)
                {
                    if (_contextByIdentifier.TryGetValue(identifier, out var Registered) && Registered == Context)
                    {
                        Unsubscribe(identifier);
                    }
                }
            });

            // A second Subscribe with an identifier already in use throws; inside Service's
            // wrappers this reaches the client as InvalidArgument.
            if (_contextByIdentifier.ContainsKey(identifier))
            {
                throw new ArgumentException("The subscription notifier is already registered : " + _notificationName);
            }

            _contextByIdentifier.Add(identifier, Context);
            _logger.Debug("Subscription : {NotificationName} with {Identifier}", _notificationName, identifier.Identifier);
        }

        return Context.Stream;
    }

    public void Unsubscribe(SubscriptionsIdentifier identifier)
    {
        if (identifier is null)
        {
            throw new ArgumentNullException(nameof(identifier));
        }

        lock (_contextByIdentifier)
        {
            if (_contextByIdentifier.TryGetValue(identifier, out var Context))
            {
                _logger.Debug("Unsubscription : {NotificationName} with {Identifier}", _notificationName, identifier.Identifier);

                // Completing the writer lets the reader drain items already buffered and then end
                // the stream; removal follows under the same lock.
                Context.Dispose();
                _contextByIdentifier.Remove(identifier);
            }
        }
    }

    public void Notify(T notification)
    {
        lock (_contextByIdentifier)
        {
            // The lock is held for the whole loop, so Subscribe and Unsubscribe wait until every
            // channel has been offered the item. TryWrite never blocks: a full or completed
            // channel returns false, drops this item for that subscriber only and logs a warning.
            Parallel.ForEach(_contextByIdentifier,
                p =>
                {
                    try
                    {
                        if (!p.Value.TryNotify(notification))
                        {
                            _logger.Warning("Notification stream for " + _notificationName +
                                            " is too slow for parallel processing");
                        }
                    }
                    catch (Exception Ex)
                    {
                        _logger.Warning(Ex, "Notification stream for " + _notificationName +
                                            " is too slow for parallel processing");
                    }
                });
        }
    }

    public void Dispose()
    {
        lock (_contextByIdentifier)
        {
            foreach (var Context in _contextByIdentifier.Values)
            {
                Context.Dispose();
            }

            _contextByIdentifier.Clear();
        }
    }

    /// <summary>
    /// One subscriber's bounded channel; the stored CallContext supplies the cancellation token for
    /// the stream.
    /// </summary>
    private class NormalChannelCallContext : IDisposable
    {
        private readonly Channel<T> _channel;
        private readonly CallContext _callContext;

        public IAsyncEnumerable<T> Stream { get; }

        public NormalChannelCallContext(CallContext callContext, int capacity)
        {
            _callContext = callContext;
            _channel = Channel.CreateBounded<T>(capacity);
            Stream = _channel.AsAsyncEnumerable(_callContext.CancellationToken);
        }

        public bool TryNotify(T notification)
        {
            return _channel.Writer.TryWrite(notification);
        }

        public void Dispose()
        {
            try
            {
                // Completing an already completed writer throws; swallowing it makes repeated
                // disposal harmless.
                _channel.Writer.Complete();
            }
            catch
            {
                // Ignored!
            }
        }
    }
}
