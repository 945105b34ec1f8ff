/*
 * Combines several driver tokens into one token that counts as treated only once every driver
 * token is treated. The constructor subscribes to each driver token's treated event and then
 * checks tokens that were already treated, so completion is not missed. On completion the given
 * controllers are disposed and this token's own treated event is raised, both once.
 * StopPostLogging forwards the stop to each driver token, unsubscribes from them and then raises
 * this token's stop event.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class DataManagerPrePostLoggingRequestToken : IPrePostLoggingRequestToken
    {
        private readonly IEnumerable<IPrePostLoggingRequestToken> m_driversTokens;
        private readonly IEnumerable<IDataConsumerEntityController> m_controllers;

        /// <summary>
        /// Each driver token's treated event re-enters the handler, so this flag makes sure the
        /// controllers are disposed and the event is raised only the first time all tokens are
        /// treated.
        /// </summary>
        private bool m_alreadyTreated = false;

        public event EventHandler<IPrePostLoggingRequestToken, EventArgs> StopPostLoggingRequested;
        public event EventHandler<IPrePostLoggingRequestToken, EventArgs> LoggingRequestedTreated;

        public Guid Identifier { get; } = Guid.NewGuid();

        public bool Treated
        {
            // With no driver tokens, All returns true, so an empty token reports treated straight
            // away.
            get { return this.m_driversTokens.All(t => t.Treated); }
        }

        public DataManagerPrePostLoggingRequestToken(IEnumerable<IPrePostLoggingRequestToken> driversTokens, IEnumerable<IDataConsumerEntityController> controllers)
        {
            if (driversTokens == null)
            {
                throw new ArgumentNullException(nameof(driversTokens));
            }
            if (controllers == null)
            {
                throw new ArgumentNullException(nameof(controllers));
            }
            // Controllers with no driver tokens are rejected, because nothing would ever mark the
            // token treated and dispose those controllers.
            if (controllers.Any() && !driversTokens.Any())
            {
                throw new ArgumentException("If post processor controller is set, drivers token should also be set.");
            }
            this.m_driversTokens = driversTokens;
            this.m_controllers = controllers;
            this.m_driversTokens.ForEach(t =>
            {
                t.LoggingRequestedTreated += this.OnLoggingRequestedTreated;
            });
            // This pass runs after subscribing, so a token that was already treated still leads to
            // completion. When every token is already treated, the first call completes and the
            // rest are ignored by the flag.
            this.m_driversTokens.ForEach(t =>
            {
                if (t.Treated)
                {
                    this.OnLoggingRequestedTreated(this, EventArgs.Empty);
                }
            });
        }

        public void StopPostLogging()
        {
            // Stops are forwarded while still subscribed, so any treated event a driver token
            // raises in response still reaches the handler and can complete this token.
            this.m_driversTokens.ForEach(t => t.StopPostLogging());

            this.m_driversTokens.ForEach(t => t.LoggingRequestedTreated -= this.OnLoggingRequestedTreated);

            this.StopPostLoggingRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnLoggingRequestedTreated(IPrePostLoggingRequestToken sender, EventArgs args)
        {
            if (this.Treated && !m_alreadyTreated)
            {
                this.m_alreadyTreated = true;
                this.m_controllers.ForEach(c => c.Dispose());
                this.LoggingRequestedTreated?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
