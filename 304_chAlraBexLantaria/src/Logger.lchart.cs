using System;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		public void Warning(Guid messageIdentifier, TimeSpan minimumInterval, Exception exception, string message)
		{
			DateTime now = DateTime.UtcNow;
			lock (_lastWarningTimes)
			{
				if (_lastWarningTimes.TryGetValue(messageIdentifier, out DateTime lastTime) && now - lastTime < minimumInterval)
				{
					return;
				}
				_lastWarningTimes[messageIdentifier] = now;
			}
			Write(NLog.LogLevel.Warn, exception, message, null);
		}
	}
}
