using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to write <see cref="ILantariaStateItem"/> in the <see cref="IDataRepository"/>.
    /// <para>
    /// State will be written in chronological order.
    /// </para>
    /// </summary>
    public interface IStatesWriter : IDisposable
    {
        /// <summary>
        /// Inserts the state item in the data repository
        /// </summary>
        void Insert(ILantariaStateItem stateItem);

        /// <summary>
        /// Updates the state item in the data repository
        /// </summary>
        void Update(ILantariaStateItem stateItem);

        /// <summary>
        /// Removes a state from the repository.
        /// </summary>
        void Delete(ILantariaStateItem stateItem);
    }
}
