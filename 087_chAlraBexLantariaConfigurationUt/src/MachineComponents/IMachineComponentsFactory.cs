using System;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

namespace ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents
{
	/// <summary>
	/// A factory class for Machine Components.
	/// </summary>
	public interface IMachineComponentsFactory
	{
		/// <summary>
		/// Returns the priority of this factory: when matching a descriptor, 
		/// the factory claiming being able to create it with the highest priority will be chosen. 
		/// Required priorities, in descending order: 
		/// <list type="number">
		/// <item>
		/// Factory created by TestStand team.
		/// </item>
		/// <item>
		/// Internally available factories nominal.
		/// </item>
		/// <item>
		/// Optionally provided factories.
		/// </item>
		/// </list>
		/// </summary>
		Int32 Priority { get; }

		/// <summary>
		/// Determines whether this factory is able to produce a component matching a provided descriptor.
		/// </summary>
		/// <param name="descriptor">The descriptor.</param>
		/// <returns>
		///   <c>true</c> if this factory is able to produce a component matching a provided descriptor; otherwise, <c>false</c>.
		/// </returns>
		bool IsCompatible(MachineComponentDescriptor descriptor);

		/// <summary>
		/// Creates a new machine component instance from the supplied descriptor.
		/// </summary>
		/// <param name="descriptor">The descriptor.</param>
		DescribedMachineComponent Build(MachineComponentDescriptor descriptor);
	}
}
