// Stands in for the NModbus library: an open serial port as a Modbus byte channel.
using System;
using System.IO.Ports;

namespace Modbus.IO
{
	internal sealed class SerialPortAdapter : IStreamResource
	{
		private readonly SerialPort _serialPort;

		public SerialPortAdapter(SerialPort serialPort)
		{
			_serialPort = serialPort ?? throw new ArgumentNullException(nameof(serialPort));
		}

		public int ReadTimeout
		{
			get => _serialPort.ReadTimeout;
			set => _serialPort.ReadTimeout = value;
		}

		public int WriteTimeout
		{
			get => _serialPort.WriteTimeout;
			set => _serialPort.WriteTimeout = value;
		}

		public int BytesToRead => _serialPort.BytesToRead;

		public bool IsOpen => _serialPort.IsOpen;

		public int Read(byte[] buffer, int offset, int count)
		{
			return _serialPort.Read(buffer, offset, count);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			_serialPort.Write(buffer, offset, count);
		}

		public void DiscardInBuffer()
		{
			_serialPort.DiscardInBuffer();
		}

		public void Dispose()
		{
			_serialPort.Dispose();
		}
	}
}
