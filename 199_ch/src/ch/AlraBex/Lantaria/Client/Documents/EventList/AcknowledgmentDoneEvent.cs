#region Namespace declarations
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
#endregion

namespace ch.AlraBex.Lantaria.Client.Documents.EventList
{
    /// <summary>
    /// Event arguments of AcknowledmentDone eventhandler.
    /// </summary>
    public class AcknowledgmentDoneEvent : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets or sets the name of the user which did acknowledmentDone.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets an enumeration with all acknowledged events.
        /// </summary>
        public IEnumerable<ILantariaEventItem> Events { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of type <see cref="AcknowledgmentDoneEvent"/>.
        /// </summary>
        /// <param name="username">Name of the user.</param>
        /// <param name="events">A collection of all acknowledged events.</param>
        public AcknowledgmentDoneEvent(string username, IEnumerable<ILantariaEventItem> events)
        {
            // The username is stored exactly as passed, so it may be null when the controller has
            // no current acknowledgment user set.
            Username = username;
            // The controller passes the array of cloned, acknowledged items it sent to the
            // provider, not the caller's original items.
            Events = events;
        }

        #endregion
    }
}
