using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using Vm600Rack = ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration
{
	internal class CpuDeviceRule : DeviceRule
	{
		public CpuDeviceRule()
			: base(CpuConfigurationNodeTypeProvider.CpuDevice)
		{
		}

		public override bool IsTargetAllowed(ISlot slot)
		{
			Vm600Rack vm600Rack = ((slot != null) ? slot.OwningCollection?.Owner : null) as Vm600Rack;
			return vm600Rack != null && slot.Index == vm600Rack.RackType.GetUsableSlotNumbers().Min();
		}
	}
}
