using System;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		public void Warning(Guid messageIdentifier, TimeSpan minimumInterval, Exception exception, string message)
		{
			if (IsWarningThrottled(messageIdentifier, minimumInterval))
			{
				return;
			}
			Write(NLog.LogLevel.Warn, exception, message, null);
		}
	}
}
