using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class LoggerExtensions
	{
		public static void Error(this Logger logger, Exception exception, MethodBase method)
		{
			logger.Error(exception, "{0}.{1}", method?.DeclaringType?.FullName, method?.Name);
		}
	}
}
