using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		public void Error(Exception exception, MethodBase method)
		{
			Write(NLog.LogLevel.Error, exception, "{0}.{1}", new object[2]
			{
				method?.DeclaringType?.FullName,
				method?.Name
			});
		}
	}
}
