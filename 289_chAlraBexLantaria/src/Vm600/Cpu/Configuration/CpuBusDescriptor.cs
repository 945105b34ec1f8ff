using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration
{
	public class CpuBusDescriptor : DeviceDescriptor
	{
		public static readonly Guid ID = new Guid("dd53be6b-2f59-4a81-b55c-c8f72bda0373");

		public const string NAME = "CPU Descriptor";

		public const int DEVICE_PRIORITY = 0;

		public override IDictionary<ConnectionType, JumperMatrix> JumperMatrices { get; } = new Dictionary<ConnectionType, JumperMatrix>();

		public CpuBusDescriptor()
			: base(ID, NAME, DEVICE_PRIORITY, new List<Jumper>())
		{
		}

		public override IList<DeviceConnection> GetConnections(IDevice device, ConnectionType connectionType, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
		{
			return new List<DeviceConnection>();
		}
	}
}
