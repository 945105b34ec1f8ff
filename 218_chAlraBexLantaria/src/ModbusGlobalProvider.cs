/*
 * Supplies the Modbus device type and package identifiers, both built from Guids in the string
 * table, and registers one ResourceManager for this type under two provider names.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Resources;
using System;

namespace ch.AlraBex.Lantaria
{
	public static class ModbusGlobalProvider
	{
		public static readonly DeviceType DeviceType = new DeviceType(new Guid(StringTable.Get(30632)));
		public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid(StringTable.Get(29386)));

		static ModbusGlobalProvider()
		{
			var resourceManager = new global::System.Resources.ResourceManager(typeof(ModbusGlobalProvider));
			LantariaResourceHelper.RegisterResourceProvider(StringTable.Get(28941), resourceManager);
			LantariaResourceHelper.RegisterResourceProvider(StringTable.Get(28948), resourceManager);
		}
		/// <summary>
		/// Empty, but calling it runs the static initialization above once.
		/// </summary>
		internal static void Register()
		{
		}
	}
}
