using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
	public partial class InputOutputIdentifier
	{
		public int Index { get; }

		public int SignalNumber { get; }

		public HardwareChannel? HardwareChannel { get; }

		public InputOutputIdentifier(int index, int signalNumber)
			: this(new Guid(index, (short)signalNumber, -1, new byte[8]))
		{
			Index = index;
			SignalNumber = signalNumber;
		}

		public InputOutputIdentifier(int index, int signalNumber, HardwareChannel hardwareChannel)
			: this(new Guid(index, (short)signalNumber, (short)hardwareChannel, new byte[8]))
		{
			Index = index;
			SignalNumber = signalNumber;
			HardwareChannel = hardwareChannel;
		}
	}
}
