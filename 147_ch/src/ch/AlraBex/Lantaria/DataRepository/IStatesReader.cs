using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Collections.Concurrent;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to read <see cref="ILantariaStateItem"/> in the <see cref="IDataRepository"/>.
    /// </summary>
    /// <remarks>
    /// A <see cref="IDataRepository"/> normally must be able to read chronologically ordered states between two states dates or filtered states by type.
    /// </remarks>
    public interface IStatesReader : IDisposable
    {
        /// <summary>
        ///  Tries to read one <see cref="ILantariaStateItem"/>.
        /// </summary>
        /// <remarks>
        /// After this method returns true, each subsequent calls will return the successive
        /// <see cref="ILantariaStateItem"/> until this method eventualy returns false.
        /// </remarks>
        /// <param name="stateItem">The <see cref="ILantariaStateItem"/> that was read.</param>
        /// <returns>True if an <see cref="ILantariaStateItem"/> was read.</returns>
        bool TryRead(out ILantariaStateItem stateItem);
    }
}
