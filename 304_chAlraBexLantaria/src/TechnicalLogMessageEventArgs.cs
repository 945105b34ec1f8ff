using System;
using NLog;

namespace ch.AlraBex.Lantaria
{
	public class TechnicalLogMessageEventArgs : EventArgs
	{
		public TechnicalLogMessageEventArgs(LogEventInfo eventInfo)
			: this(eventInfo?.TimeStamp ?? throw new ArgumentNullException(nameof(eventInfo)), eventInfo.LoggerName, eventInfo.FormattedMessage)
		{
			Level = eventInfo.Level;
		}

		public TechnicalLogMessageEventArgs(DateTime timeStamp, string name, string message)
		{
			TimeStamp = timeStamp;
			Name = name;
			Message = message;
		}

		public DateTime TimeStamp { get; }

		public string Name { get; }

		public string Message { get; }

		public LogLevel Level { get; }
	}
}
