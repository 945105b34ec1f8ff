using System.Reflection;

namespace ch.AlraBex.Lantaria
{
	public static partial class LoggerProvider
	{
		public static Logger GetLogger(Assembly assembly)
		{
			return GetLogger(assembly.GetName().Name);
		}
	}
}
