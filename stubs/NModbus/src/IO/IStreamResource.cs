// Stands in for the NModbus library: the byte channel a Modbus transport talks over.
using System;

namespace Modbus.IO
{
	internal interface IStreamResource : IDisposable
	{
		int ReadTimeout { get; set; }

		int WriteTimeout { get; set; }

		int Read(byte[] buffer, int offset, int count);

		void Write(byte[] buffer, int offset, int count);

		void DiscardInBuffer();
	}
}
