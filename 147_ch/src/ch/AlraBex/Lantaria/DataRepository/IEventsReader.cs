using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to read <see cref="ILantariaEventItem"/>
    /// in the <see cref="IDataRepository"/>.
    /// </summary>
    /// <remarks>
    /// DataRepository normally able to read chronologically ordered events between two states dates or filtered events by type.
    /// </remarks>
    public interface IEventsReader : IDisposable
    {
        /// <summary>
        /// Tries to read one <see cref="ILantariaEventItem"/>.
        /// </summary>
        /// <remarks>
        /// After this method returns true, each subsequent calls will return the successive
        /// <see cref="ILantariaEventItem"/> until this method eventualy returns false.
        /// </remarks>
        /// <param name="eventItem">The <see cref="ILantariaEventItem"/> that was read.</param>
        /// <returns>True if an <see cref="ILantariaEventItem"/> was read.</returns>
        bool TryRead(out ILantariaEventItem eventItem);
    }
}
