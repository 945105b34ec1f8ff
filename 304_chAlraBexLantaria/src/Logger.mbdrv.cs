using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		private static readonly Dictionary<Guid, DateTime> _lastWarningTimes = new Dictionary<Guid, DateTime>();

		public void Warning(Guid messageIdentifier, TimeSpan minimumInterval, string message)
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
			Write(NLog.LogLevel.Warn, null, message, null);
		}
	}
}
