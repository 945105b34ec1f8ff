// Stands in for the NModbus library: a Modbus RTU or ASCII slave on a serial port.
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Modbus.IO;
using Modbus.Utility;

namespace Modbus.Device
{
	public sealed class ModbusSerialSlave : ModbusSlave
	{
		private readonly SerialPortAdapter _serialPort;

		private readonly bool _ascii;

		private ModbusSerialSlave(byte unitId, SerialPort serialPort, bool ascii)
			: base(unitId)
		{
			_serialPort = new SerialPortAdapter(serialPort);
			_ascii = ascii;
		}

		public static ModbusSerialSlave CreateRtu(byte unitId, SerialPort serialPort)
		{
			return new ModbusSerialSlave(unitId, serialPort, false);
		}

		public static ModbusSerialSlave CreateAscii(byte unitId, SerialPort serialPort)
		{
			return new ModbusSerialSlave(unitId, serialPort, true);
		}

		public void Listen(CancellationToken cancellationToken)
		{
			while (!cancellationToken.IsCancellationRequested)
			{
				try
				{
					byte[] request = _ascii ? ModbusUtility.ReadAsciiFrame(_serialPort) : ReadRtuRequest();
					if (request == null || request.Length < 2)
					{
						_serialPort.DiscardInBuffer();
						continue;
					}
					if (request[0] != UnitId && request[0] != 0)
					{
						continue;
					}
					byte[] requestPdu = new byte[request.Length - 1];
					Buffer.BlockCopy(request, 1, requestPdu, 0, requestPdu.Length);
					byte[] responsePdu = ApplyRequest(request[0], requestPdu);
					if (request[0] == 0)
					{
						continue;
					}
					byte[] response = new byte[responsePdu.Length + 1];
					response[0] = UnitId;
					Buffer.BlockCopy(responsePdu, 0, response, 1, responsePdu.Length);
					response = _ascii ? ModbusUtility.ToAsciiFrame(response) : ModbusUtility.AppendCrc(response);
					_serialPort.Write(response, 0, response.Length);
				}
				catch (TimeoutException)
				{
				}
				catch (Exception) when (cancellationToken.IsCancellationRequested || !_serialPort.IsOpen)
				{
					return;
				}
				catch (IOException)
				{
				}
			}
		}

		public override void Dispose()
		{
		}

		private byte[] ReadRtuRequest()
		{
			byte[] start = new byte[2];
			ModbusUtility.ReadExactly(_serialPort, start, 0, 2);
			byte[] frame;
			switch (start[1])
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					frame = new byte[8];
					Buffer.BlockCopy(start, 0, frame, 0, 2);
					ModbusUtility.ReadExactly(_serialPort, frame, 2, 6);
					break;
				case 15:
				case 16:
					byte[] header = new byte[7];
					Buffer.BlockCopy(start, 0, header, 0, 2);
					ModbusUtility.ReadExactly(_serialPort, header, 2, 5);
					frame = new byte[header.Length + header[6] + 2];
					Buffer.BlockCopy(header, 0, frame, 0, header.Length);
					ModbusUtility.ReadExactly(_serialPort, frame, header.Length, header[6] + 2);
					break;
				default:
					Thread.Sleep(20);
					byte[] rest = new byte[_serialPort.BytesToRead];
					ModbusUtility.ReadExactly(_serialPort, rest, 0, rest.Length);
					frame = new byte[2 + rest.Length];
					Buffer.BlockCopy(start, 0, frame, 0, 2);
					Buffer.BlockCopy(rest, 0, frame, 2, rest.Length);
					break;
			}
			if (!ModbusUtility.CheckCrc(frame))
			{
				return null;
			}
			byte[] request = new byte[frame.Length - 2];
			Buffer.BlockCopy(frame, 0, request, 0, request.Length);
			return request;
		}
	}
}
