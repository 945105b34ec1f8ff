using System.Reflection;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
	public static class PersistanceAssemblyExtension
	{
		public static bool ContainsPersistanceDefinition(this Assembly assembly)
		{
			return assembly.GetCustomAttributes(typeof(PersistanceDefinitionAttribute), false).Length > 0;
		}
	}
}
