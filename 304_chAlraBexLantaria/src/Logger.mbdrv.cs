using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		private static readonly Dictionary<Guid, DateTime> _lastWarningTimes = new Dictionary<Guid, DateTime>();

		public void Warning(Guid messageIdentifier, TimeSpan minimumInterval, string message)
		{
			if (IsWarningThrottled(messageIdentifier, minimumInterval))
			{
				return;
			}
			Write(NLog.LogLevel.Warn, null, message, null);
		}

		private static bool IsWarningThrottled(Guid messageIdentifier, TimeSpan minimumInterval)
		{
			DateTime now = DateTime.UtcNow;
			lock (_lastWarningTimes)
			{
				if (_lastWarningTimes.TryGetValue(messageIdentifier, out DateTime lastTime) && now - lastTime < minimumInterval)
				{
					return true;
				}
				_lastWarningTimes[messageIdentifier] = now;
			}
			return false;
		}
	}
}
