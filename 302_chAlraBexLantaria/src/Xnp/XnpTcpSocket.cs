using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpTcpSocket : XnpSocket
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpTcpSocket));

		private const int STREAM_CAPACITY = 1024 * 1024 * 2;

		private const int RECEIVE_BUFFER_SIZE = 1024 * 64;

		private readonly object _sendLock = new object();

		private Socket _socket;

		private BlockingStream _stream;

		private MonitoredThread _readerThread;

		private int _receiveTimeout = SOCKET_RECEIVE_TIMEOUT;

		private int _sendTimeout;

		public override bool Connected => _socket != null && _socket.Connected;

		public override EndPoint LocalEndPoint => _socket?.LocalEndPoint;

		public override EndPoint RemoteEndPoint => _socket?.RemoteEndPoint;

		public override int ReceiveTimeout
		{
			get
			{
				return _receiveTimeout;
			}
			set
			{
				_receiveTimeout = value;
				if (_socket != null)
				{
					_socket.ReceiveTimeout = value;
				}
			}
		}

		public override int SendTimeout
		{
			get
			{
				return _sendTimeout;
			}
			set
			{
				_sendTimeout = value;
				if (_socket != null)
				{
					_socket.SendTimeout = value;
				}
			}
		}

		public XnpTcpSocket(IXnpMessageFactory messageFactory)
			: base(messageFactory)
		{
		}

		public override void Connect(IPEndPoint remoteEndPoint, CancellationToken cancellationToken = default(CancellationToken))
		{
			if (remoteEndPoint == null)
			{
				throw new ArgumentNullException(nameof(remoteEndPoint));
			}
			if (Connected)
			{
				throw new InvalidOperationException(string.Format("{0} is already connected to {1}.", GetType().Name, RemoteEndPoint));
			}
			Socket socket = new Socket(remoteEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
			{
				NoDelay = true,
				ReceiveTimeout = _receiveTimeout,
				SendTimeout = _sendTimeout
			};
			try
			{
				using (cancellationToken.Register(socket.Close))
				{
					socket.Connect(remoteEndPoint);
				}
			}
			catch (Exception ex) when (ex is ObjectDisposedException || (ex is SocketException && cancellationToken.IsCancellationRequested))
			{
				socket.Close();
				throw new OperationCanceledException(cancellationToken);
			}
			catch (SocketException)
			{
				socket.Close();
				throw;
			}
			_socket = socket;
			_stream = new BlockingStream(STREAM_CAPACITY);
			BlockingStream stream = _stream;
			_readerThread = new MonitoredThread(() => ReadFromNetwork(socket, stream), GetType().Name + " " + remoteEndPoint, false, true);
			_readerThread.Thread.Start();
			StartReceiver(stream);
		}

		public override void Disconnect(bool reuseSocket)
		{
			Close();
		}

		public override void Close()
		{
			Socket socket = _socket;
			_socket = null;
			if (socket != null)
			{
				try
				{
					if (socket.Connected)
					{
						socket.Shutdown(SocketShutdown.Both);
					}
				}
				catch (SocketException ex)
				{
					_logger.Debug(ex);
				}
				socket.Close();
			}
			if (_stream != null)
			{
				StopReceiver(_stream);
				_stream = null;
			}
			if (_readerThread != null && _readerThread.Thread != Thread.CurrentThread && _readerThread.Thread.IsAlive)
			{
				_readerThread.Thread.Join();
			}
			_readerThread = null;
		}

		public override TMessage ExecuteRequest<TMessage>(XnpMessage request, IPEndPoint destination)
		{
			if (destination != null && Connected && !destination.Equals(RemoteEndPoint))
			{
				throw new InvalidOperationException(string.Format("{0} is connected to {1}, not to {2}.", GetType().Name, RemoteEndPoint, destination));
			}
			return ExecuteRequest<TMessage>(request, default(TimeSpan));
		}

		public override TMessage ExecuteRequest<TMessage>(XnpMessage message, TimeSpan timeout = default(TimeSpan))
		{
			List<TMessage> responses = ExecuteRequestWithMultipleResponses<TMessage>(message, timeout);
			if (responses.Count == 1)
			{
				return responses[0];
			}
			if (responses.Count == 0)
			{
				throw new XnpException(XnpErrorCode.UnexpectedAnswer, XnpErrorCode.UnexpectedAnswer.ToString());
			}
			return Merge(responses);
		}

		public override List<TMessage> ExecuteRequestWithMultipleResponses<TMessage>(XnpMessage message, TimeSpan timeout = default(TimeSpan))
		{
			if (message == null)
			{
				throw new ArgumentNullException(nameof(message));
			}
			if (!Connected)
			{
				throw new InvalidOperationException(string.Format("{0} is not connected.", GetType().Name));
			}
			uint sequenceId = RegisterRequest(message);
			try
			{
				Send(message);
			}
			catch
			{
				UnregisterRequest(sequenceId);
				throw;
			}
			return WaitAndGetAnswer<TMessage>(sequenceId, timeout);
		}

		private static TMessage Merge<TMessage>(List<TMessage> fragments) where TMessage : XnpMessage
		{
			TMessage merged = fragments[fragments.Count - 1];
			XnpSectionCollection sections = new XnpSectionCollection();
			foreach (XnpWordSize wordSize in new[] { XnpWordSize.Word128, XnpWordSize.Word64, XnpWordSize.Word32, XnpWordSize.Word16, XnpWordSize.Word8 })
			{
				using (MemoryStream data = new MemoryStream())
				{
					foreach (TMessage fragment in fragments)
					{
						if (fragment.Sections.Contains(wordSize))
						{
							byte[] fragmentData = fragment.Sections[wordSize].Data;
							data.Write(fragmentData, 0, fragmentData.Length);
						}
					}
					if (data.Length > 0)
					{
						sections.Add(new XnpSection(wordSize, data.ToArray()));
					}
				}
			}
			merged.Sections = sections;
			return merged;
		}

		private void Send(XnpMessage message)
		{
			Socket socket = _socket;
			if (socket == null)
			{
				throw new InvalidOperationException(string.Format("{0} is not connected.", GetType().Name));
			}
			lock (_sendLock)
			{
				if (message.NeedToBeFragmented())
				{
					foreach (XnpMessage fragment in message.Fragment())
					{
						fragment.SequenceId = message.SequenceId;
						SendAll(socket, fragment.ToBinary());
						_logger.Trace("Sent fragment of command {0} with sequence id {1}, last: {2}", fragment.CommandResponseId, fragment.SequenceId, fragment.IsLastMessage);
					}
				}
				else
				{
					SendAll(socket, message.ToBinary());
					_logger.Trace("Sent command {0} with sequence id {1}", message.CommandResponseId, message.SequenceId);
				}
			}
		}

		private static void SendAll(Socket socket, byte[] data)
		{
			int sent = 0;
			while (sent < data.Length)
			{
				sent += socket.Send(data, sent, data.Length - sent, SocketFlags.None);
			}
		}

		private void ReadFromNetwork(Socket socket, BlockingStream stream)
		{
			byte[] buffer = new byte[RECEIVE_BUFFER_SIZE];
			try
			{
				while (true)
				{
					int read;
					try
					{
						read = socket.Receive(buffer);
					}
					catch (SocketException se) when (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock)
					{
						continue;
					}
					if (read == 0)
					{
						_logger.Debug("Connection closed by {0}.", socket.RemoteEndPoint);
						break;
					}
					stream.Write(buffer, 0, read);
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (SocketException se)
			{
				_logger.Debug(se);
			}
			FailPendingRequests(new IOException(string.Format("{0}: connection closed.", GetType().Name)));
			stream.Dispose();
		}
	}
}
