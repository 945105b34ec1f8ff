/*
 * One-shot token that a server driver uses to report when a logging request has been handled.
 * Treated changes from false to true at most once, and LoggingRequestedTreated is raised only on
 * that change. StopPostLogging raises its stop event first and then marks the token treated;
 * Dispose only marks it treated.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    using System;

    public class ServerDriverPrePostLoggingRequestToken : IPrePostLoggingRequestToken, IDisposable
    {
        public event EventHandler<IPrePostLoggingRequestToken, EventArgs> StopPostLoggingRequested;
        public event EventHandler<IPrePostLoggingRequestToken, EventArgs> LoggingRequestedTreated;

        private bool m_treated = false;
        public Guid Identifier { get; } = Guid.NewGuid();

        public bool Treated
        {
            get { return this.m_treated; }
            private set
            {
                // Only a change from false to true takes effect. Setting true again or setting
                // false does nothing, so the event is raised at most once.
                if (!this.m_treated & value)
                {
                    this.m_treated = true;
                    this.LoggingRequestedTreated?.Invoke(this, EventArgs.Empty);
                }

            }
        }

        public void StopPostLogging()
        {
            this.StopPostLoggingRequested?.Invoke(this, EventArgs.Empty);
            this.Treated = true;
        }

        public void Dispose()
        {
            this.Treated = true;
        }
    }
}
