using System;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		public void Warning(Guid messageIdentifier, TimeSpan minimumInterval, string message, params object[] args)
		{
			if (IsWarningThrottled(messageIdentifier, minimumInterval))
			{
				return;
			}
			Write(NLog.LogLevel.Warn, null, message, args);
		}
	}
}
