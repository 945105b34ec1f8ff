using System;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Provides a token that allows to identify a pre post processing request
    /// </summary>
    /// <remarks>
    /// The token can be used to stop a pre post processing request in progress.
    /// The token raises an event when the pre post processing request is finished.
    /// </remarks>
    public interface IPrePostLoggingRequestToken
    {
        /// <summary>
        /// Event that gets raised when a pre post processing request was stopped
        /// </summary>
        event EventHandler<IPrePostLoggingRequestToken, EventArgs> StopPostLoggingRequested;

        /// <summary>
        /// Event that gets raised when a pre post processing request has been treated
        /// </summary>
        event EventHandler<IPrePostLoggingRequestToken, EventArgs> LoggingRequestedTreated;

        /// <summary>
        /// Gets the token identifier
        /// </summary>
        Guid Identifier { get; }

        /// <summary>
        /// Gets whether or not the token has been treated
        /// </summary>
        bool Treated { get; }

        /// <summary>
        /// Stops the post processing
        /// </summary>
        void StopPostLogging();
    }
}
