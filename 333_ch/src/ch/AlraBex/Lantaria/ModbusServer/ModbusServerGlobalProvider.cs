using System;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	public static class ModbusServerGlobalProvider
	{
		public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("0F36FCC6-2A67-4B8C-99E9-831994A647C9"));
	}
}
