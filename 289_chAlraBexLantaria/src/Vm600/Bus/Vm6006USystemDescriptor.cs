using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using Vm600Rack = ch.AlraBex.Lantaria.Common.Configuration.Vm600.Vm600Rack;

namespace ch.AlraBex.Lantaria.Vm600.Bus
{
	public static class Vm6006USystemDescriptor
	{
		public static SystemDescriptor Vm6006USystem = new SystemDescriptor(new Guid("7fcc654f-a9d3-4703-9f3c-1eb446b439f7"), Vm600Rack.SystemUsableSlots.Length, new List<SystemBusDescriptor>()
		{
			Vm6001USystemDescriptor.RawBus, Vm6001USystemDescriptor.OcBus
		});
	}
}
