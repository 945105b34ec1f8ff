/*
 * Defines a Rlc16BusDescriptor subclass whose parameterless constructor passes the base class a
 * fixed Guid, a display name and a device priority, all held as static members.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Bus;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Bus
{
	public class Rlc16StandardBusDescriptor : Rlc16BusDescriptor
	{
		/// <summary>
		/// Id of the bus descriptor
		/// </summary>
		public static readonly Guid ID = new Guid("1e8d8748-c657-4a8b-9a68-6009fd9fd5a6");
		public const string NAME = "RLC16 Standard Descriptor";
		public const int DEVICE_PRIORITY = 10;

		/// <summary>
		/// ID is one static Guid, so every instance passes the same identity to the base.
		/// </summary>
		public Rlc16StandardBusDescriptor():
			base( ID, NAME, DEVICE_PRIORITY)
		{
		}
	}
}
