using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Manager for changes to stored events made from outside the acquisition path, such as by a
    /// user.
    /// </summary>
    public interface IEventsManager : IManager, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider
    {
        /// <summary>
        /// Creates an user event in the user area.
        /// </summary>
        /// <param name="eventItem">The event item.</param>
        void CreateUserEvent (ILantariaUserGeneratedEventItem eventItem);

        /// <summary>
        /// Updates the event items in their area.
        /// </summary>
        /// <param name="eventItems">The event items.</param>
        void UpdateEventItems (IEnumerable< ILantariaEventItem> eventItems);

        /// <summary>
        /// Deletes the event items.
        /// </summary>
        /// <param name="eventItems">The event items.</param>
        void DeleteEventItems (IEnumerable< ILantariaEventItem> eventItems);
    }
}
