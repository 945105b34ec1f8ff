// Stands in for the NModbus library: Modbus RTU framing with CRC on the master side.
using System;
using System.IO;
using Modbus.Utility;

namespace Modbus.IO
{
	internal sealed class ModbusRtuTransport : ModbusTransport
	{
		public ModbusRtuTransport(IStreamResource streamResource)
			: base(streamResource)
		{
		}

		internal override byte[] Exchange(byte slaveAddress, byte[] requestPdu)
		{
			byte[] request = new byte[requestPdu.Length + 1];
			request[0] = slaveAddress;
			Buffer.BlockCopy(requestPdu, 0, request, 1, requestPdu.Length);
			request = ModbusUtility.AppendCrc(request);
			StreamResource.DiscardInBuffer();
			StreamResource.Write(request, 0, request.Length);
			byte[] start = new byte[2];
			ModbusUtility.ReadExactly(StreamResource, start, 0, 2);
			byte functionCode = start[1];
			int remaining;
			if ((functionCode & 0x80) != 0)
			{
				remaining = 3;
			}
			else
			{
				switch (functionCode)
				{
					case 1:
					case 2:
					case 3:
					case 4:
						byte[] byteCount = new byte[1];
						ModbusUtility.ReadExactly(StreamResource, byteCount, 0, 1);
						byte[] withCount = new byte[3];
						withCount[0] = start[0];
						withCount[1] = start[1];
						withCount[2] = byteCount[0];
						start = withCount;
						remaining = byteCount[0] + 2;
						break;
					case 5:
					case 6:
					case 15:
					case 16:
						remaining = 6;
						break;
					default:
						throw new IOException(string.Format("Received response with unsupported function code {0}.", functionCode));
				}
			}
			byte[] response = new byte[start.Length + remaining];
			Buffer.BlockCopy(start, 0, response, 0, start.Length);
			ModbusUtility.ReadExactly(StreamResource, response, start.Length, remaining);
			if (!ModbusUtility.CheckCrc(response))
			{
				throw new IOException("Received a Modbus RTU response with a wrong CRC.");
			}
			if (response[0] != slaveAddress)
			{
				throw new IOException(string.Format("Received response from slave {0}, expected {1}.", response[0], slaveAddress));
			}
			byte[] pdu = new byte[response.Length - 3];
			Buffer.BlockCopy(response, 1, pdu, 0, pdu.Length);
			return pdu;
		}
	}
}
