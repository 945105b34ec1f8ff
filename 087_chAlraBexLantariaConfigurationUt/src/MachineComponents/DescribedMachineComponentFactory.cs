/*
 * Accepts any non-null descriptor and builds a plain DescribedMachineComponent carrying the
 * descriptor's name.
 */
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents
{
	public class DescribedMachineComponentFactory : IMachineComponentsFactory
	{
		public int Priority { get; } = 10;


		public bool IsCompatible(MachineComponentDescriptor descriptor)
		{
			return descriptor != null;
		}

		/// <summary>
		/// Precondition: descriptor is non-null, as IsCompatible requires. Build itself does not
		/// check this before reading descriptor.Name.
		/// </summary>
		public DescribedMachineComponent Build(MachineComponentDescriptor descriptor)
		{
			DescribedMachineComponent describedMachineComponent = new DescribedMachineComponent(descriptor);
			describedMachineComponent.Name = descriptor.Name;
			return describedMachineComponent;
		}
	}
}
