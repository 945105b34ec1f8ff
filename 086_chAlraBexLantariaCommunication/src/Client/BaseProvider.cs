/*
 * Base for client-side providers that wrap one gRPC service proxy from a shared ClientConnection
 * and keep a server-notification subscription in step with that connection's status. The
 * constructor attaches to the connection's status event and obtains the proxy. It subscribes at
 * once only if the connection is already Connected. Later status changes unsubscribe on
 * Recovering, resubscribe on Connected, and re-raise the change as a
 * ConnectedObjectConnectionState. Derived classes run client calls through
 * ExecuteClientMethodSafelyAsync, either on a lazily created worker or as a monitored task.
 * Dispose detaches from the connection, unsubscribes and hands the proxy back.
 */
using System;
using Grpc.Core;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Communication.Client
{
    public abstract class BaseProvider<T, T2> : IProvider, IDisposable
        where T : class, IService
        where T2 : class, IMainService
    {
        private const int MAXIMUM_NUMBER_OF_QUEUED_WORK_FOR_CALLBACKS = 100;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(BaseProvider<T, T2>));
        private SingleThreadWorker _singleThreadWorker;
        /// <summary>
        /// Tracks whether SubscribeToServerNotifications has run since the last unsubscribe, so the
        /// status handler never subscribes twice or unsubscribes when nothing is active.
        /// </summary>
        private bool _hasSubscribedToServerNotifications;



        protected abstract void SubscribeToServerNotifications();
        protected abstract void UnsubscribeFromServerNotifications();

        public event EventHandler<EventArgs<ConnectedObjectConnectionState>> ConnectionStatusChanged;

        /// <summary>
        /// Maps the connection's current status; any ConnectionStatus value other than the three
        /// listed throws ArgumentOutOfRangeException, so a new enum member needs a case here.
        /// </summary>
        public ConnectedObjectConnectionState ConnectionState =>
            ClientConnection.ConnectionStatus switch
            {
                ConnectionStatus.Disconnected => ConnectedObjectConnectionState.Disconnected,
                ConnectionStatus.Connected => ConnectedObjectConnectionState.Connected,
                ConnectionStatus.Recovering => ConnectedObjectConnectionState.Recovering,
                _ => throw new ArgumentOutOfRangeException()
            };
        public Type ProviderType { get; } = typeof(BaseProvider<T, T2>);

        public bool IsConnected => ConnectionState == ConnectedObjectConnectionState.Connected;

        protected T Service { get; }

        protected ClientConnection<T2> ClientConnection { get; }

        protected BaseProvider(ClientConnection<T2> clientConnection)
        {
            ClientConnection = clientConnection ?? throw new ArgumentNullException(nameof(clientConnection));
            ClientConnection.ConnectionStatusChanged += OnClientConnectionConnectionStatusChanged;
            // GetService throws if T is not the connection's main service type and the connection
            // is not yet initialized, so providers for other services must be built after
            // InitializeConnection.
            Service = ClientConnection.GetService<T>();

            // When not yet Connected, subscribing is deferred to the status handler, which
            // subscribes on the first change that leaves the connection Connected.
            if (ClientConnection.ConnectionStatus != ConnectionStatus.Connected)
            {
                return;
            }
            SubscribeToServerNotifications();
            _hasSubscribedToServerNotifications = true;
        }

        /// <summary>
        /// Catches what the enqueue or task-start call throws: an RpcException is logged and
        /// rethrown unchanged, and any other exception is logged and wrapped in an RpcException
        /// with StatusCode.Unknown and the original message.
        /// </summary>
        protected void ExecuteClientMethodSafelyAsync(string methodName, Action methodToExecute, bool queueWork = false)
        {
            try
            {
                _logger.Debug("CallMethodSafely [{MethodName}]", methodName);

                if (queueWork)
                {
                    // The worker is created on the first queued call, named after ProviderType and
                    // given the constant 100; later queued calls of this provider reuse the same
                    // instance.
                    _singleThreadWorker ??= new SingleThreadWorker(ProviderType.Name, MAXIMUM_NUMBER_OF_QUEUED_WORK_FOR_CALLBACKS);
                    _singleThreadWorker.EnqueueWork(methodName, methodToExecute, null);

                }
                else
                {
                    MonitoredTask.ExecuteTask(methodToExecute, $"{nameof(BaseProvider<T, T2>)}.{methodName}");
                }
            }
            catch (RpcException e)
            {
                _logger.Error(e, "Client '{ProviderName}' encountered a problem in the implementation of '{MethodName}'",ProviderType.Name, methodName);
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e, "Client '{ProviderName}' encountered a problem in the implementation of '{MethodName}'",ProviderType.Name, methodName);
                throw new RpcException(new Status(StatusCode.Unknown, e.Message), e.Message);
            }
            finally
            {
                _logger.Debug("CallMethodSafely [{MethodName}] done", methodName);
            }
        }

        public virtual void Dispose()
        {
            // Detaching first keeps a late status change from resubscribing while the provider is
            // being torn down.
            ClientConnection.ConnectionStatusChanged -= OnClientConnectionConnectionStatusChanged;
            // Unsubscribing can fail when the server or connection is already gone, so errors are
            // only logged at debug level and disposal goes on to release the service.
            try
            {
                UnsubscribeFromServerNotifications();
            }
            catch (Exception e)
            {
                _logger.Debug(e, "Error while unsubscribing from notifications. Maybe already done by server or connection to server was lost.");
            }
            // ReleaseService removes the proxy from the connection's list and disposes it; a proxy
            // not in the list is ignored.
            ClientConnection.ReleaseService(Service);
        }

        /// <summary>
        /// Reads ConnectionState from the connection at call time rather than from the event
        /// arguments. A change to Disconnected neither subscribes nor unsubscribes; it is only
        /// forwarded.
        /// </summary>
        private void OnClientConnectionConnectionStatusChanged(object sender, EventArgs<ConnectionStatus, ConnectionStatus> e)
        {
            if (ConnectionState == ConnectedObjectConnectionState.Recovering)
            {
                try
                {
                    if (_hasSubscribedToServerNotifications)
                    {
                        // The flag is cleared before unsubscribing so that, even if the call
                        // throws, the next Connected change subscribes again.
                        _hasSubscribedToServerNotifications = false;
                        UnsubscribeFromServerNotifications();
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Could not unsubscribe from server notifications while recovering from disconnection.Connection has been lost ?");
                }
            }
            else if (ConnectionState == ConnectedObjectConnectionState.Connected)
            {
                try
                {
                    // The raw status is checked again because it may have moved on since
                    // ConnectionState was read above.
                    if (!_hasSubscribedToServerNotifications && ClientConnection.ConnectionStatus == ConnectionStatus.Connected)
                    {
                        SubscribeToServerNotifications();
                        _hasSubscribedToServerNotifications = true;
                    }
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Could not unsubscribe from server notifications while recovering from disconnection.Connection has been lost ?");
                }
            }

            // Raised for every status change of the connection, after the subscription has been
            // adjusted, with the state read at this moment.
            ConnectionStatusChanged?.Invoke(this, new EventArgs<ConnectedObjectConnectionState>(ConnectionState));
        }

    }
}
