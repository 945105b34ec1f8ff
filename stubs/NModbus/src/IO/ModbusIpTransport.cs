// Stands in for the NModbus library: Modbus TCP framing with the MBAP header on the master side.
using System;
using System.IO;
using Modbus.Utility;

namespace Modbus.IO
{
	internal sealed class ModbusIpTransport : ModbusTransport
	{
		private ushort _transactionId;

		public ModbusIpTransport(IStreamResource streamResource)
			: base(streamResource)
		{
		}

		internal override byte[] Exchange(byte slaveAddress, byte[] requestPdu)
		{
			ushort transactionId = ++_transactionId;
			byte[] frame = new byte[7 + requestPdu.Length];
			ModbusUtility.WriteUInt16(frame, 0, transactionId);
			ModbusUtility.WriteUInt16(frame, 2, 0);
			ModbusUtility.WriteUInt16(frame, 4, (ushort)(requestPdu.Length + 1));
			frame[6] = slaveAddress;
			Buffer.BlockCopy(requestPdu, 0, frame, 7, requestPdu.Length);
			StreamResource.Write(frame, 0, frame.Length);
			while (true)
			{
				byte[] header = new byte[7];
				ModbusUtility.ReadExactly(StreamResource, header, 0, header.Length);
				ushort responseTransactionId = ModbusUtility.ReadUInt16(header, 0);
				ushort protocolId = ModbusUtility.ReadUInt16(header, 2);
				ushort length = ModbusUtility.ReadUInt16(header, 4);
				if (protocolId != 0 || length < 2 || length > 254)
				{
					throw new IOException(string.Format("Received an invalid MBAP header (protocol {0}, length {1}).", protocolId, length));
				}
				byte[] pdu = new byte[length - 1];
				ModbusUtility.ReadExactly(StreamResource, pdu, 0, pdu.Length);
				if (responseTransactionId == transactionId)
				{
					return pdu;
				}
				if ((ushort)(transactionId - responseTransactionId) > 0x7FFF)
				{
					throw new IOException(string.Format("Received response with transaction id {0}, expected {1}.", responseTransactionId, transactionId));
				}
			}
		}
	}
}
