using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		public const string ReaderChainCategory = "ReaderChain";

		private readonly NLog.Logger _logger;

		public string Name => _logger.Name;

		public bool DebugEnabled => _logger.IsDebugEnabled;

		internal Logger(NLog.Logger logger)
		{
			_logger = logger;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CurrentMethod()
		{
			MethodBase method = new StackFrame(1, false).GetMethod();
			if (method == null)
			{
				return string.Empty;
			}
			if (method.DeclaringType == null)
			{
				return method.Name;
			}
			return method.DeclaringType.FullName + "." + method.Name;
		}

		public void Trace(string message)
		{
			Write(NLog.LogLevel.Trace, null, message, null);
		}

		public void Trace(string message, params object[] args)
		{
			Write(NLog.LogLevel.Trace, null, message, args);
		}

		public void Trace(Exception exception)
		{
			Write(NLog.LogLevel.Trace, exception, null, null);
		}

		public void Trace(Exception exception, string message, params object[] args)
		{
			Write(NLog.LogLevel.Trace, exception, message, args);
		}

		public void Debug(string message)
		{
			Write(NLog.LogLevel.Debug, null, message, null);
		}

		public void Debug(string message, params object[] args)
		{
			Write(NLog.LogLevel.Debug, null, message, args);
		}

		public void Debug(Exception exception)
		{
			Write(NLog.LogLevel.Debug, exception, null, null);
		}

		public void Debug(Exception exception, string message, params object[] args)
		{
			Write(NLog.LogLevel.Debug, exception, message, args);
		}

		public void Information(string message)
		{
			Write(NLog.LogLevel.Info, null, message, null);
		}

		public void Information(string message, params object[] args)
		{
			Write(NLog.LogLevel.Info, null, message, args);
		}

		public void Information(Exception exception)
		{
			Write(NLog.LogLevel.Info, exception, null, null);
		}

		public void Information(Exception exception, string message, params object[] args)
		{
			Write(NLog.LogLevel.Info, exception, message, args);
		}

		public void Warning(string message)
		{
			Write(NLog.LogLevel.Warn, null, message, null);
		}

		public void Warning(string message, params object[] args)
		{
			Write(NLog.LogLevel.Warn, null, message, args);
		}

		public void Warning(Exception exception)
		{
			Write(NLog.LogLevel.Warn, exception, null, null);
		}

		public void Warning(Exception exception, string message, params object[] args)
		{
			Write(NLog.LogLevel.Warn, exception, message, args);
		}

		public void Error(string message)
		{
			Write(NLog.LogLevel.Error, null, message, null);
		}

		public void Error(string message, params object[] args)
		{
			Write(NLog.LogLevel.Error, null, message, args);
		}

		public void Error(Exception exception)
		{
			Write(NLog.LogLevel.Error, exception, null, null);
		}

		public void Error(Exception exception, string message, params object[] args)
		{
			Write(NLog.LogLevel.Error, exception, message, args);
		}

		public void Fatal(string message)
		{
			Write(NLog.LogLevel.Fatal, null, message, null);
		}

		public void Fatal(string message, params object[] args)
		{
			Write(NLog.LogLevel.Fatal, null, message, args);
		}

		public void Fatal(Exception exception)
		{
			Write(NLog.LogLevel.Fatal, exception, null, null);
		}

		public void Fatal(Exception exception, string message, params object[] args)
		{
			Write(NLog.LogLevel.Fatal, exception, message, args);
		}

		private void Write(NLog.LogLevel level, Exception exception, string message, object[] args)
		{
			if (!_logger.IsEnabled(level))
			{
				return;
			}
			if (message == null)
			{
				message = exception != null ? exception.Message : string.Empty;
				args = null;
			}
			if (args != null && args.Length > 0)
			{
				try
				{
					message = string.Format(message, args);
				}
				catch (FormatException)
				{
					message = message + " [" + string.Join(", ", args) + "]";
				}
			}
			NLog.LogEventInfo logEvent = new NLog.LogEventInfo(level, _logger.Name, message);
			logEvent.Exception = exception;
			_logger.Log(typeof(Logger), logEvent);
		}
	}
}
