using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Xnp
{
	public abstract class XnpSocket : IXnpSocket
	{
		private sealed class PendingRequest
		{
			public XnpMessage Request { get; set; }

			public Queue<XnpMessage> Responses { get; } = new Queue<XnpMessage>();

			public Exception Failure { get; set; }
		}

		private sealed class Receiver
		{
			public MonitoredThread Thread { get; set; }

			public bool IsStopping { get; set; }
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpSocket));

		protected const int SOCKET_RECEIVE_TIMEOUT = 1000;

		private static readonly TimeSpan DEFAULT_REQUEST_RECEIVE_TIMEOUT = TimeSpan.FromSeconds(30);

		private readonly object _lock = new object();

		private readonly Dictionary<uint, PendingRequest> _pendingRequests = new Dictionary<uint, PendingRequest>();

		private readonly Queue<XnpMessage> _unrequestedMessages = new Queue<XnpMessage>();

		private readonly Dictionary<Stream, Receiver> _receivers = new Dictionary<Stream, Receiver>();

		private uint _lastSequenceId;

		protected IXnpMessageFactory MessageFactory { get; }

		protected event EventHandler UnrequestedMessageEnqueueing;

		public bool CheckGlobalStatuses { get; set; } = true;

		public bool IgnoreUnexpectedAnswer { get; set; }

		public TimeSpan RequestReceiveTimeout { get; set; } = DEFAULT_REQUEST_RECEIVE_TIMEOUT;

		public Func<XnpMessage, bool> ResponseFilter { get; set; }

		public abstract bool Connected { get; }

		public abstract EndPoint RemoteEndPoint { get; }

		public abstract EndPoint LocalEndPoint { get; }

		public abstract int ReceiveTimeout { get; set; }

		public abstract int SendTimeout { get; set; }

		protected XnpSocket(IXnpMessageFactory messageFactory)
		{
			MessageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
		}

		public abstract void Close();

		public abstract void Connect(IPEndPoint remoteEndPoint, CancellationToken cancellationToken = default(CancellationToken));

		public abstract void Disconnect(bool reuseSocket);

		public abstract TMessage ExecuteRequest<TMessage>(XnpMessage request, IPEndPoint destination) where TMessage : XnpMessage;

		public abstract TMessage ExecuteRequest<TMessage>(XnpMessage message, TimeSpan timeout = default(TimeSpan)) where TMessage : XnpMessage;

		public abstract List<TMessage> ExecuteRequestWithMultipleResponses<TMessage>(XnpMessage message, TimeSpan timeout = default(TimeSpan)) where TMessage : XnpMessage;

		public virtual void Dispose()
		{
			Close();
		}

		protected uint RegisterRequest(XnpMessage request)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}
			lock (_lock)
			{
				do
				{
					_lastSequenceId++;
				}
				while (_lastSequenceId == 0 || _pendingRequests.ContainsKey(_lastSequenceId));
				request.SequenceId = _lastSequenceId;
				_pendingRequests.Add(_lastSequenceId, new PendingRequest { Request = request });
				return _lastSequenceId;
			}
		}

		protected void UnregisterRequest(uint sequenceId)
		{
			lock (_lock)
			{
				_pendingRequests.Remove(sequenceId);
			}
		}

		protected List<TMessage> WaitAndGetAnswer<TMessage>(uint sequenceId, TimeSpan timeout = default(TimeSpan)) where TMessage : XnpMessage
		{
			if (timeout == default(TimeSpan))
			{
				timeout = RequestReceiveTimeout;
			}
			List<TMessage> answers = new List<TMessage>();
			try
			{
				lock (_lock)
				{
					if (!_pendingRequests.TryGetValue(sequenceId, out PendingRequest pendingRequest))
					{
						throw new InvalidOperationException(string.Format("No request with sequence id {0} is registered.", sequenceId));
					}
					DateTime deadline = DateTime.UtcNow + timeout;
					while (true)
					{
						while (pendingRequest.Responses.Count == 0 && pendingRequest.Failure == null)
						{
							TimeSpan remaining = deadline - DateTime.UtcNow;
							if (remaining <= TimeSpan.Zero || !Monitor.Wait(_lock, remaining))
							{
								if (pendingRequest.Responses.Count == 0 && pendingRequest.Failure == null)
								{
									throw new XnpException(XnpErrorCode.RequestReceiveTimeout, XnpErrorCode.RequestReceiveTimeout.ToString());
								}
							}
						}
						if (pendingRequest.Responses.Count == 0)
						{
							throw new XnpException(XnpErrorCode.Failure, pendingRequest.Failure.Message, pendingRequest.Failure);
						}
						XnpMessage response = pendingRequest.Responses.Dequeue();
						if (response.IsProcessingMessage)
						{
							deadline = DateTime.UtcNow + timeout;
							continue;
						}
						if (CheckGlobalStatuses)
						{
							response.CheckGlobalStatuses(pendingRequest.Request);
						}
						if (response is TMessage answer)
						{
							answers.Add(answer);
						}
						else if (!IgnoreUnexpectedAnswer)
						{
							throw new XnpException(XnpErrorCode.UnexpectedAnswer, string.Format("{0}: {1}", XnpErrorCode.UnexpectedAnswer, response.GetType().FullName));
						}
						if (response.IsLastMessage)
						{
							return answers;
						}
						deadline = DateTime.UtcNow + timeout;
					}
				}
			}
			finally
			{
				UnregisterRequest(sequenceId);
			}
		}

		protected XnpMessage DequeueUnrequestedMessage()
		{
			lock (_lock)
			{
				while (_unrequestedMessages.Count == 0)
				{
					Monitor.Wait(_lock);
				}
				return _unrequestedMessages.Dequeue();
			}
		}

		protected void StartReceiver(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(nameof(stream));
			}
			lock (_receivers)
			{
				if (_receivers.ContainsKey(stream))
				{
					return;
				}
				Receiver receiver = new Receiver();
				receiver.Thread = new MonitoredThread(() => Receive(stream, receiver), GetType().Name + " receiver", false, true);
				_receivers.Add(stream, receiver);
				receiver.Thread.Thread.Start();
			}
		}

		protected void StopReceiver(Stream stream)
		{
			Receiver receiver;
			lock (_receivers)
			{
				if (!_receivers.TryGetValue(stream, out receiver))
				{
					return;
				}
				_receivers.Remove(stream);
				receiver.IsStopping = true;
			}
			stream.Dispose();
			if (receiver.Thread.Thread != Thread.CurrentThread)
			{
				receiver.Thread.Thread.Join();
			}
		}

		protected void OnMessageReceived(Stream stream, XnpMessage message)
		{
			if (ResponseFilter != null && !ResponseFilter(message))
			{
				_logger.Trace("Response {0} with sequence id {1} filtered out.", message.CommandResponseId, message.SequenceId);
				return;
			}
			lock (_lock)
			{
				if (_pendingRequests.TryGetValue(message.SequenceId, out PendingRequest pendingRequest))
				{
					pendingRequest.Responses.Enqueue(message);
					Monitor.PulseAll(_lock);
					return;
				}
			}
			UnrequestedMessageEnqueueing?.Invoke(stream, EventArgs.Empty);
			lock (_lock)
			{
				_unrequestedMessages.Enqueue(message);
				Monitor.PulseAll(_lock);
			}
		}

		protected void FailPendingRequests(Exception failure)
		{
			lock (_lock)
			{
				foreach (PendingRequest pendingRequest in _pendingRequests.Values)
				{
					pendingRequest.Failure = failure;
				}
				Monitor.PulseAll(_lock);
			}
		}

		private void Receive(Stream stream, Receiver receiver)
		{
			while (!receiver.IsStopping && stream.CanRead)
			{
				XnpMessage message;
				try
				{
					message = MessageFactory.ReadStream(stream);
				}
				catch (Exception ex)
				{
					if (receiver.IsStopping || !stream.CanRead)
					{
						break;
					}
					_logger.Error(ex);
					lock (_receivers)
					{
						_receivers.Remove(stream);
					}
					FailPendingRequests(ex);
					return;
				}
				if (receiver.IsStopping || !stream.CanRead)
				{
					break;
				}
				OnMessageReceived(stream, message);
			}
			FailPendingRequests(new IOException(string.Format("{0} receiver stopped.", GetType().Name)));
		}
	}
}
