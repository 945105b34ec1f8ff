/*
 * Writes a user action to the information log as "source::description", formatting the description
 * with any arguments given.
 */
using System;

namespace ch.AlraBex.Lantaria.Logging
{
    public static partial class UserActionLogger
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("UserActionLogger");

        public static void Log(string source, string actionDescription, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                try
                {
                    actionDescription = String.Format(actionDescription, args);
                }
                catch (FormatException)
                {
                    // A mismatched format, such as {1} with one argument, keeps the raw text
                    // behind a marker instead of throwing.
                    actionDescription = "BAD USER LOG FORMAT: " + actionDescription;
                }
            }
            var message = string.Format("{0}::{1}", source, actionDescription);
            _logger.Information(message);
        }
    }
}
