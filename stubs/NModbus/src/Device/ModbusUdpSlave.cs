// Stands in for the NModbus library: a Modbus slave answering MBAP framed datagrams.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Modbus.Utility;

namespace Modbus.Device
{
	public sealed class ModbusUdpSlave : ModbusSlave
	{
		private readonly UdpClient _udpClient;

		private ModbusUdpSlave(byte unitId, UdpClient udpClient)
			: base(unitId)
		{
			_udpClient = udpClient ?? throw new ArgumentNullException(nameof(udpClient));
		}

		public static ModbusUdpSlave CreateUdp(UdpClient client)
		{
			return new ModbusUdpSlave(0, client);
		}

		public void Listen(CancellationToken cancellationToken)
		{
			while (!cancellationToken.IsCancellationRequested)
			{
				Socket socket = _udpClient.Client;
				if (socket == null)
				{
					return;
				}
				try
				{
					if (!socket.Poll(500000, SelectMode.SelectRead))
					{
						continue;
					}
					IPEndPoint remoteEndPoint = null;
					byte[] request = _udpClient.Receive(ref remoteEndPoint);
					if (cancellationToken.IsCancellationRequested)
					{
						return;
					}
					if (request.Length < 8 || ModbusUtility.ReadUInt16(request, 2) != 0 || ModbusUtility.ReadUInt16(request, 4) != request.Length - 6)
					{
						continue;
					}
					byte[] requestPdu = new byte[request.Length - 7];
					Buffer.BlockCopy(request, 7, requestPdu, 0, requestPdu.Length);
					byte[] responsePdu = ApplyRequest(request[6], requestPdu);
					byte[] response = new byte[7 + responsePdu.Length];
					Buffer.BlockCopy(request, 0, response, 0, 4);
					ModbusUtility.WriteUInt16(response, 4, (ushort)(responsePdu.Length + 1));
					response[6] = request[6];
					Buffer.BlockCopy(responsePdu, 0, response, 7, responsePdu.Length);
					_udpClient.Send(response, response.Length, remoteEndPoint);
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (SocketException) when (cancellationToken.IsCancellationRequested || _udpClient.Client == null)
				{
					return;
				}
				catch (SocketException)
				{
				}
			}
		}

		public override void Dispose()
		{
		}
	}
}
