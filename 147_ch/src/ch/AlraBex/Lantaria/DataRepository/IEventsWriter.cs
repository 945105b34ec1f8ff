using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to write <see cref="ILantariaEventItem"/> in the <see cref="IDataRepository"/>.
    /// <para>
    /// There event will be written in chronological order.
    /// </para>
    /// </summary>
    public interface IEventsWriter : IDisposable
    {
        /// <summary>
        /// Adds a new event. Events are written in chronological order.
        /// </summary>
        void Insert(ILantariaEventItem item);

        /// <summary>
        /// Replaces an event that is already stored with the given item.
        /// </summary>
        void Update(ILantariaEventItem item);

        /// <summary>
        /// Remove an event from the repository.
        /// </summary>
        void Delete(ILantariaEventItem item);
    }
}
