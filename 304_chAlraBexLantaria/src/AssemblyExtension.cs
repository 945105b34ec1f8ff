using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria
{
	public static class AssemblyExtension
	{
		public static bool IsLantaria(this Assembly assembly)
		{
			if (assembly == null)
			{
				return false;
			}
			Assembly lantariaAssembly = typeof(AssemblyExtension).Assembly;
			if (assembly == lantariaAssembly)
			{
				return true;
			}
			string lantariaName = lantariaAssembly.GetName().Name;
			return assembly.GetReferencedAssemblies().Any(a => a.Name == lantariaName);
		}

		public static string GetTitle(this Assembly assembly)
		{
			AssemblyTitleAttribute customAttribute = assembly.GetCustomAttribute<AssemblyTitleAttribute>();
			if (customAttribute == null || string.IsNullOrEmpty(customAttribute.Title))
			{
				return assembly.GetName().Name;
			}
			return customAttribute.Title;
		}
	}
}
