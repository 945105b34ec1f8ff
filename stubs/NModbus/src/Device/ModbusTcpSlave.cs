// Stands in for the NModbus library: a Modbus TCP slave serving the masters that connect to a listener.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Modbus.IO;
using Modbus.Utility;

namespace Modbus.Device
{
	public sealed class ModbusTcpSlave : ModbusSlave
	{
		private readonly TcpListener _tcpListener;

		private readonly List<TcpClient> _masters = new List<TcpClient>();

		private bool _disposed;

		private ModbusTcpSlave(byte unitId, TcpListener tcpListener)
			: base(unitId)
		{
			_tcpListener = tcpListener ?? throw new ArgumentNullException(nameof(tcpListener));
		}

		public static ModbusTcpSlave CreateTcp(byte unitId, TcpListener tcpListener)
		{
			return new ModbusTcpSlave(unitId, tcpListener);
		}

		public void Listen()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(nameof(ModbusTcpSlave));
			}
			Thread acceptThread = new Thread(AcceptMasters)
			{
				IsBackground = true,
				Name = "ModbusTcpSlave accept " + _tcpListener.LocalEndpoint
			};
			acceptThread.Start();
		}

		public override void Dispose()
		{
			TcpClient[] masters;
			lock (_masters)
			{
				_disposed = true;
				masters = _masters.ToArray();
				_masters.Clear();
			}
			try
			{
				_tcpListener.Stop();
			}
			catch (SocketException)
			{
			}
			foreach (TcpClient master in masters)
			{
				master.Close();
			}
		}

		private void AcceptMasters()
		{
			while (true)
			{
				TcpClient master;
				try
				{
					master = _tcpListener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (InvalidOperationException)
				{
					return;
				}
				lock (_masters)
				{
					if (_disposed)
					{
						master.Close();
						return;
					}
					_masters.Add(master);
				}
				string endPoint = master.Client.RemoteEndPoint?.ToString();
				OnConnectionRequestReceived(endPoint);
				Thread masterThread = new Thread(() => ServeMaster(master, endPoint))
				{
					IsBackground = true,
					Name = "ModbusTcpSlave master " + endPoint
				};
				masterThread.Start();
			}
		}

		private void ServeMaster(TcpClient master, string endPoint)
		{
			IStreamResource streamResource = new TcpClientAdapter(master);
			try
			{
				byte[] header = new byte[7];
				while (true)
				{
					int read = streamResource.Read(header, 0, 1);
					if (read <= 0)
					{
						break;
					}
					ModbusUtility.ReadExactly(streamResource, header, 1, header.Length - 1);
					ushort protocolId = ModbusUtility.ReadUInt16(header, 2);
					ushort length = ModbusUtility.ReadUInt16(header, 4);
					if (protocolId != 0 || length < 2 || length > 254)
					{
						break;
					}
					byte[] requestPdu = new byte[length - 1];
					ModbusUtility.ReadExactly(streamResource, requestPdu, 0, requestPdu.Length);
					byte[] responsePdu = ApplyRequest(header[6], requestPdu);
					byte[] response = new byte[7 + responsePdu.Length];
					Buffer.BlockCopy(header, 0, response, 0, 4);
					ModbusUtility.WriteUInt16(response, 4, (ushort)(responsePdu.Length + 1));
					response[6] = header[6];
					Buffer.BlockCopy(responsePdu, 0, response, 7, responsePdu.Length);
					streamResource.Write(response, 0, response.Length);
				}
			}
			catch (IOException)
			{
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				lock (_masters)
				{
					_masters.Remove(master);
				}
				master.Close();
				OnDisconnectionReceived(endPoint);
			}
		}
	}
}
