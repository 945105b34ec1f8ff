using System;
using System.Threading;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Grpc.Core;
using ch.AlraBex.Lantaria.Communication.Declarations;

namespace ch.AlraBex.Lantaria.Communication.Client
{
    /// <summary>
    /// A proxy that allows the caller to invoke a remote service.
    /// </summary>
    /// <typeparam name="T">Service contract that is to be implemented by the service proxy</typeparam>
    public abstract partial class ServiceProxy<T> : IServiceProxy, IService, IDisposable where T : class, IService
    {
	    private static readonly Logger _logger = LoggerProvider.GetLogger("ServiceProxy");

        /// <summary>
        /// Event called when ConnectionStatus changes
        /// </summary>
        public event EventHandler<EventArgs> ConnectionStatusChanged;

		/// <summary>
		/// Cancellation is checked before every connect and every call, so once the host shuts down
		/// no new channel is built and calls fail at once with InvalidOperationException instead of
		/// waiting on a connection timeout.
		/// </summary>
		private readonly CancellationToken _cancellationToken;    // Social Cancellation pattern

        private Channel _channel;
        private T _service;
        private bool _isDisposed;
        private ConnectionStatus _connectionStatus;

        /// <summary>
        /// Get the type of the service contract.
        /// </summary>
        public Type ServiceType { get; } = typeof(T);

        /// <summary>
        /// Get the Connection object which holds all needed informations to connect to the service.
        /// </summary>
        protected ServiceConnection ServiceConnection { get; private set; }

        /// <summary>
        /// Get the current status of the connection.
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                return _connectionStatus;
            }
            private set
            {
                // The event fires only on a real change, so setting the same status twice (for
                // example Recovering after each failed call) raises it once.
                if (_connectionStatus != value)
                {
                    _connectionStatus = value;
                    // Handlers run synchronously on the thread that changed the status, which can
                    // be a caller's thread, a monitor thread or the cancellation callback.
                    ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
		/// <param name="serviceConnection">The connection via which the service can be reached and invoked</param>
		/// <param name="cancellationToken">token which can be used to cancel to initializing/connecting of this proxy (e.g. if the Host process is closing/shutting down)</param>
        protected ServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken)	// no cascaded ctors, this avoids (works around) passing the CancellationToken via a parameter list
        {
			_cancellationToken = cancellationToken;
			ServiceConnection = serviceConnection;

            // Set before the first connect attempt, so even a successful connect leaves the status
            // Disconnected until NotifyConnectionRecovered is called.
            ConnectionStatus = ConnectionStatus.Disconnected;

            //Immediately try to connect the service.
            TryConnectService();

			// Social Cancellation Pattern Step 1: Register clean-up work as callback to be called when user-requested cancellation takes place
			_cancellationToken.Register(() =>
			{
				// If the token is already cancelled, Register runs this callback at once, so the
				// proxy is disposed before the constructor returns.
				ConnectionStatus = ConnectionStatus.Disconnected;
				Dispose();
			});
		}

		/// <summary>
		/// Function being called by the ServiceProxyMonitor when connection to
		/// remote service has been recovered.
		/// </summary>
		public void NotifyConnectionRecovered()
        {
			_logger.Debug($"ConnectionProxy of {ServiceType.Name} notified, that connection has been recovered");
			ConnectionStatus = ConnectionStatus.Connected;
        }

        /// <summary>
        /// Function being called by the ServiceProxyMonitor when connection to
        /// remote service has lost.
        /// </summary>
        public void NotifyConnectionLost()
        {
			_logger.Debug($"ConnectionProxy of {ServiceType.Name} notified, that connection has been lost");
            // Only the channel is closed here; the status is left as it is and the next call
            // through TryGetService opens a new channel.
            ServiceConnection.DisconnectChannel(_channel);
		}
		
		public void HandleConnectionInfoChange(ServiceConnection serviceConnection)
		{
			_logger.Debug($"ConnectionProxy of {ServiceType.Name} notified, that connection info has changed to {serviceConnection.IPAddress}:{serviceConnection.Port}");
			// The new connection must be stored before the old channel is disconnected and the
			// connect retried, so the reconnect goes to the new address.
			ServiceConnection = serviceConnection;
			ServiceConnection.DisconnectChannel(_channel);
			TryConnectService();
		}

		#region execute remote service methods safely

		/// <summary>
		/// Dispose of resources held by this instance.
		/// </summary>
		public void Dispose()
        {
            // Repeated calls, including a Dispose from the cancellation callback after an explicit
            // one, disconnect the channel only once.
            if (_isDisposed) return;

            ServiceConnection.DisconnectChannel(_channel);
            _isDisposed = true;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This function is a method executor for simple "Hello" methods.
        /// It neither logs the call nor handles communication failures.
        /// </summary>
        /// <param name="serviceMethodName"></param>
        /// <param name="methodToExecute"></param>
        protected void ExecuteHelloMethodSafely(string serviceMethodName, Action<T> methodToExecute)
        {
			// don't even try if the cancellation token requests to cancel - saves running into connection timeouts if the host process is going down/shutting down anyway
			if (_cancellationToken.IsCancellationRequested || !TryGetService(out T service))
				throw new InvalidOperationException("Service is not available");

			// Exceptions from the call pass through unlogged and do not change the connection
			// status.
			methodToExecute(service);
        }


		/// <summary>
		/// Execute the given method safely.
		/// 
		/// The following exceptions are treated as communication failures: the channel is closed
		/// and the connection is marked as recovering before the exception is rethrown:
		/// * RpcException
		/// * TimeoutException
		/// * TargetInvocationException
		/// * InvalidOperationException (also thrown if the service is not available (anymore))
		/// 
		/// An AggregateException is unwrapped and its inner exception is rethrown.
		/// </summary>
		/// <param name="serviceMethodName"></param>
		/// <param name="methodToExecute"></param>
		protected void ExecuteRemoteMethodSafely(string serviceMethodName, Action<T> methodToExecute)
        {
            try
            {
                try
                {
					_logger.Debug("{ServiceName}::{MethodName}", ServiceType.Name, serviceMethodName);
					if (_cancellationToken.IsCancellationRequested || !TryGetService(out T service))
						throw new InvalidOperationException("Service is not available");

					methodToExecute(service);
                }
				catch (Exception e)
                {
					_logger.Error(e, "Error while trying to execute service method [{ServiceName}::{MethodName}]", ServiceType.Name, serviceMethodName);
					// Only these types count as communication failures; any other exception is
					// logged and rethrown while the channel stays open.
					if (e is RpcException ||
                        e is TimeoutException ||
                        e is TargetInvocationException ||
						e is InvalidOperationException)
                    {
                        HandleCommunicationFailed();
                    }
					
                    // The original exception is rethrown unchanged; an AggregateException falls
                    // through to the outer catch below.
                    throw;
                }
                finally
                {
					_logger.Debug("END EXECUTION OF {ServiceName}::{MethodName}", ServiceType.Name, serviceMethodName);
				}
            }
            catch (AggregateException ae)
            {
                // The inner exception is thrown with its original stack trace. An
                // AggregateException with no inner exception becomes a bare
                // InvalidOperationException.
                ExceptionDispatchInfo.Capture(ae.InnerException ?? throw new InvalidOperationException()).Throw();
            }
        }

        /// <summary>
        /// This executes methods with a return value.
        /// </summary>
        /// <typeparam name="T2"></typeparam>
        /// <param name="serviceMethodName"></param>
        /// <param name="funcToExecute"></param>
        /// <returns></returns>
        protected T2 ExecuteRemoteMethodSafely<T2>(string serviceMethodName, Func<T, T2> funcToExecute)
        {
            try
            {
                try
                {
				    _logger.Debug("{ServiceName}::{MethodName}", ServiceType.Name, serviceMethodName);
				    if (_cancellationToken.IsCancellationRequested || !TryGetService(out T service))
					    throw new InvalidOperationException("Service is not available");

				    return funcToExecute(service);
                }
			    catch (Exception e)
                {
				    _logger.Error(e, "Error while trying to execute service method [{ServiceName}::{MethodName}]", ServiceType.Name, serviceMethodName);
				    if (e is RpcException ||
                        e is TimeoutException ||
                        e is TargetInvocationException ||
					    e is InvalidOperationException)
                    {
                        HandleCommunicationFailed();
                    }
				
                    throw;
                }
                finally
                {
				    _logger.Debug("END EXECUTION OF {ServiceName}::{MethodName}", ServiceType.Name, serviceMethodName);
			    }
            }
            catch (AggregateException ae)
            {
                ExceptionDispatchInfo.Capture(ae.InnerException ?? throw new InvalidOperationException()).Throw();
                // Never reached, because Throw always throws; the statement only lets the method
                // compile without a return value.
                throw;
            }
        }
        #endregion

        #region channel getter and connect/disconnect

		/// <summary>
		/// lock used to make service build an thread safe process
		/// </summary>
        private readonly object _buildLock = new object();

        /// <summary>
        /// Tries to create a new instance of the grpc service.
        /// </summary>
        /// <returns>false, if a communication error occurs.</returns>
        private bool TryConnectService()
        {
            // The same lock is held by TryGetService, which calls in here. C# monitors are
            // reentrant, so the nested lock does not deadlock.
            lock (_buildLock)
            {
				// don't even try if the cancellation token requests to cancel - saves running into connection timeouts if the host process is going down/shutting down anyway
				if (!_cancellationToken.IsCancellationRequested && 
					ServiceConnection.TryConnectChannel(out var channel))
				{
					_channel = channel;
					// Channel and service are replaced together under the lock, so a caller never
					// gets a service built on a different channel.
					_service = ServiceConnection.CreateService<T>(_channel);
                    return true;
				}
                // On failure the previous _channel and _service are kept, and the status is not
                // changed.
                return false;
			}
        }

        /// <summary>
        /// Tries to retrieve an instance of the grpc service.
        /// </summary>
        /// <param name="service"></param>
        /// <returns>false, if a communication error occurs.</returns>
        private bool TryGetService(out T service)
        {
            lock (_buildLock)
            {
				//proxy already disposed or cancellation token has been cancelled: don't even try
				if (_isDisposed || _cancellationToken.IsCancellationRequested)
                {
					service = null;
					return false;
				}

				// An unusable channel is rebuilt lazily at the next call; this is where a lost or
				// changed connection is actually reconnected.
				if (!ServiceConnection.CanChannelBeUsed(_channel))
                {
                    ServiceConnection.DisconnectChannel(_channel);
                    if (!TryConnectService())
                    {
						service = null;
						return false;
                    }
                }

                service = _service;
                return true;
            }
        }

        /// <summary>
        /// Closes the channel immediately and marks the connection as recovering.
        /// </summary>
        private void HandleCommunicationFailed()
        {
            ServiceConnection.DisconnectChannel(_channel);
            // Recovering is only a marker; Connected is set again only by
            // NotifyConnectionRecovered, not by a later successful call.
            ConnectionStatus = ConnectionStatus.Recovering;
        }
		#endregion
	}
}
