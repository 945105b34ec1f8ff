/*
 * Defines a Rlc16BusDescriptor subclass whose parameterless constructor hands the base class a
 * fixed Guid, a display name and a device priority, all held as static members.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Bus;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Bus
{
	public class Rlc16SilBusDescriptor : Rlc16BusDescriptor
	{
		/// <summary>
		/// Id of the bus descriptor
		/// </summary>
		public static readonly Guid ID = new Guid("178867ba-b5e7-46d9-8c6a-e01cd4dd20fe");
		public const string NAME = "RLC16 SIL Descriptor";
		/// <summary>
		/// Same priority value as the standard RLC16 descriptor.
		/// </summary>
		public const int DEVICE_PRIORITY = 10;

		public Rlc16SilBusDescriptor():
			base( ID, NAME, DEVICE_PRIORITY)
		{
		}
	}
}
