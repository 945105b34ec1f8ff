using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria
{
	public static partial class LoggerProvider
	{
		public const string DatabaseRepository = "DatabaseRepository";

		private static readonly Dictionary<string, Logger> _loggers = new Dictionary<string, Logger>(StringComparer.Ordinal);

		public static List<string> ExistingLoggerNames
		{
			get
			{
				lock (_loggers)
				{
					List<string> names = new List<string>(_loggers.Keys);
					names.Sort(StringComparer.OrdinalIgnoreCase);
					return names;
				}
			}
		}

		public static Logger GetLogger(string name)
		{
			if (name == null)
			{
				name = string.Empty;
			}
			lock (_loggers)
			{
				if (!_loggers.TryGetValue(name, out Logger logger))
				{
					logger = new Logger(NLog.LogManager.GetLogger(name));
					_loggers.Add(name, logger);
				}
				return logger;
			}
		}

		public static Logger GetLogger(Type type)
		{
			return GetLogger(type?.FullName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Logger GetCurrentClassLogger()
		{
			MethodBase method = new StackFrame(1, false).GetMethod();
			return GetLogger(method?.DeclaringType);
		}
	}
}
