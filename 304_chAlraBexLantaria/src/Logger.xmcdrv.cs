using System;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		public void Warning(Guid messageIdentifier, TimeSpan minimumInterval, string message, params object[] args)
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
			Write(NLog.LogLevel.Warn, null, message, args);
		}
	}
}
