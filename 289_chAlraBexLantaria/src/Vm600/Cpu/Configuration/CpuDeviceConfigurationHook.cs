/*
 * Pairs CPU devices in the same rack as redundant partners each time a value on a CpuDevice is
 * set, whatever the property name. The pairing runs only after the value is set. Every other hook
 * callback does nothing. The new device and the first other CpuDevice found in its rack are linked
 * in both directions.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Linq;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration
{
	public class CpuDeviceConfigurationHook : IConfigurationHook
	{
		#region Implementation of IConfigurationHook

		#region Properties

		public int Priority
		{
			get { return 20000; }
		}

		#endregion

		public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
		{
		}

		public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
		{
			var cpuDevice = source as CpuDevice;

			if (cpuDevice != null)
			{
				HandleSlotObjectChanged(cpuDevice);
			}
		}

		public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem)
		{
		}

		public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, object[] removedItems)
		{
		}

		private void HandleSlotObjectChanged(CpuDevice newCpuDevice)
		{
			if (newCpuDevice != null)
			{
				Vm600Rack rack = newCpuDevice.Rack;
				// A device with no rack gives null here, so nothing is linked. With three or more
				// CPUs in the rack, only the first one not equal to the new device is chosen.
				var oldCpuDevice = rack?.Devices.OfType<CpuDevice>().FirstOrDefault(cpuDevice => !cpuDevice.Equals(newCpuDevice));
				if (oldCpuDevice != null)
				{
					newCpuDevice.RedundantDevice = oldCpuDevice;
					oldCpuDevice.RedundantDevice = newCpuDevice;
				}
			}
		}
		#endregion
	}
}
