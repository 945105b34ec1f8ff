/*
 * Builds Bearing components for descriptors listed in the bearings category, giving each the
 * descriptor's name.
 */
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents
{
	public class BearingFactory : IMachineComponentsFactory
	{
		/// <summary>
		/// This is 20, against 10 for DescribedMachineComponentFactory, which accepts any non-null
		/// descriptor.
		/// </summary>
		public int Priority => 20;

		public bool IsCompatible(MachineComponentDescriptor descriptor)
		{
			return descriptor != null && MachineComponentProviders.BearingsCategory.MachineComponents.Contains(descriptor);
		}

		public DescribedMachineComponent Build(MachineComponentDescriptor descriptor)
		{
			Bearing bearing = new Bearing(descriptor);
			bearing.Name = descriptor.Name;
			return bearing;
		}
	}
}
