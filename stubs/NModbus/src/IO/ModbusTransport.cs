// Stands in for the NModbus library: sends a master's request and reads the slave's answer.
using System.IO;

namespace Modbus.IO
{
	public abstract class ModbusTransport
	{
		private readonly object _syncLock = new object();

		internal ModbusTransport(IStreamResource streamResource)
		{
			StreamResource = streamResource;
		}

		public int ReadTimeout
		{
			get => StreamResource.ReadTimeout;
			set => StreamResource.ReadTimeout = value;
		}

		public int WriteTimeout
		{
			get => StreamResource.WriteTimeout;
			set => StreamResource.WriteTimeout = value;
		}

		internal IStreamResource StreamResource { get; }

		internal byte[] UnicastMessage(byte slaveAddress, byte[] requestPdu)
		{
			byte[] responsePdu;
			lock (_syncLock)
			{
				responsePdu = Exchange(slaveAddress, requestPdu);
			}
			if (responsePdu == null || responsePdu.Length == 0)
			{
				throw new IOException("The Modbus response is empty.");
			}
			if (responsePdu[0] == (byte)(requestPdu[0] | 0x80))
			{
				if (responsePdu.Length < 2)
				{
					throw new IOException("The Modbus exception response is incomplete.");
				}
				throw new SlaveException(requestPdu[0], responsePdu[1]);
			}
			if (responsePdu[0] != requestPdu[0])
			{
				throw new IOException(string.Format("Received response with unexpected function code {0}, expected {1}.", responsePdu[0], requestPdu[0]));
			}
			return responsePdu;
		}

		internal abstract byte[] Exchange(byte slaveAddress, byte[] requestPdu);

		internal void Dispose()
		{
			StreamResource.Dispose();
		}
	}
}
