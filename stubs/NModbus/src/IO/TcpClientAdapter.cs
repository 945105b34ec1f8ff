// Stands in for the NModbus library: a connected TCP client as a Modbus byte channel.
using System;
using System.IO;
using System.Net.Sockets;

namespace Modbus.IO
{
	internal sealed class TcpClientAdapter : IStreamResource
	{
		private readonly TcpClient _tcpClient;

		public TcpClientAdapter(TcpClient tcpClient)
		{
			_tcpClient = tcpClient ?? throw new ArgumentNullException(nameof(tcpClient));
		}

		public int ReadTimeout
		{
			get => _tcpClient.GetStream().ReadTimeout;
			set => _tcpClient.GetStream().ReadTimeout = value;
		}

		public int WriteTimeout
		{
			get => _tcpClient.GetStream().WriteTimeout;
			set => _tcpClient.GetStream().WriteTimeout = value;
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			try
			{
				return _tcpClient.GetStream().Read(buffer, offset, count);
			}
			catch (IOException ex) when (ex.InnerException is SocketException socketException && (socketException.SocketErrorCode == SocketError.TimedOut || socketException.SocketErrorCode == SocketError.WouldBlock))
			{
				throw new TimeoutException("The Modbus device did not answer within the read timeout.", ex);
			}
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			try
			{
				_tcpClient.GetStream().Write(buffer, offset, count);
			}
			catch (IOException ex) when (ex.InnerException is SocketException socketException && (socketException.SocketErrorCode == SocketError.TimedOut || socketException.SocketErrorCode == SocketError.WouldBlock))
			{
				throw new TimeoutException("The Modbus request could not be sent within the write timeout.", ex);
			}
		}

		public void DiscardInBuffer()
		{
			NetworkStream stream = _tcpClient.GetStream();
			byte[] buffer = new byte[256];
			while (stream.DataAvailable)
			{
				if (stream.Read(buffer, 0, buffer.Length) <= 0)
				{
					break;
				}
			}
		}

		public void Dispose()
		{
			_tcpClient.Close();
		}
	}
}
