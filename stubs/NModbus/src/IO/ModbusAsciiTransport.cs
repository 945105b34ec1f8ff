// Stands in for the NModbus library: Modbus ASCII framing with LRC on the master side.
using System;
using System.IO;
using Modbus.Utility;

namespace Modbus.IO
{
	internal sealed class ModbusAsciiTransport : ModbusTransport
	{
		public ModbusAsciiTransport(IStreamResource streamResource)
			: base(streamResource)
		{
		}

		internal override byte[] Exchange(byte slaveAddress, byte[] requestPdu)
		{
			byte[] request = new byte[requestPdu.Length + 1];
			request[0] = slaveAddress;
			Buffer.BlockCopy(requestPdu, 0, request, 1, requestPdu.Length);
			byte[] frame = ModbusUtility.ToAsciiFrame(request);
			StreamResource.DiscardInBuffer();
			StreamResource.Write(frame, 0, frame.Length);
			byte[] response = ModbusUtility.ReadAsciiFrame(StreamResource);
			if (response == null)
			{
				throw new IOException("Received a Modbus ASCII response with a wrong LRC or format.");
			}
			if (response[0] != slaveAddress)
			{
				throw new IOException(string.Format("Received response from slave {0}, expected {1}.", response[0], slaveAddress));
			}
			byte[] pdu = new byte[response.Length - 1];
			Buffer.BlockCopy(response, 1, pdu, 0, pdu.Length);
			return pdu;
		}
	}
}
