/*
 * Wraps an NLog LogEventInfo for display by copying its timestamp, level, formatted message and
 * logger name once, at construction. The setters are private, so these values do not change
 * afterwards, and later changes to the source event are not reflected.
 */
using System;
using ch.AlraBex.Lantaria.Wpf.Structure;
using NLog;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    public class LoggingEventViewModel : LantariaViewModel
    {
        #region properties
        public DateTime TimeStamp
        {
            get => GetValue<DateTime>();
            private set => SetValue(value);
        }

        public LogLevel Level
        {
            get => GetValue<LogLevel>();
            private set => SetValue(value);
        }

        public string RenderedMessage
        {
            get => GetValue<string>();
            private set => SetValue(value);
        }

        public string LoggerName
        {
            get => GetValue<string>();
            private set => SetValue(value);
        }
        #endregion
        public LoggingEventViewModel(LogEventInfo logEventInfo)
        {
            TimeStamp = logEventInfo.TimeStamp;
            Level = logEventInfo.Level;
            // FormattedMessage is the NLog message with its parameters already applied, not the
            // raw template.
            RenderedMessage = logEventInfo.FormattedMessage;
            LoggerName = logEventInfo.LoggerName;
        }
    }
}
