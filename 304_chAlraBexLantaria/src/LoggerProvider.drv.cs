using System.Reflection;

namespace ch.AlraBex.Lantaria
{
	public static partial class LoggerProvider
	{
		public static Logger GetLogger(MethodBase method)
		{
			return GetLogger(method?.DeclaringType);
		}
	}
}
