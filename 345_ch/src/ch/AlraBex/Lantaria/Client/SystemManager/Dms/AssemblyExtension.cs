using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms;

internal static class AssemblyExtension
{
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
