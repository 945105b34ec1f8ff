using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Defines the way to access to states stored in the <see cref="IDataRepository"/>.
    /// </summary>
    public interface IStatesAccess
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="IStatesAccess"/> can be used to read states.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate that the <see cref="IStatesAccess.GetReader"/> can be used, false otherwise.
        /// </remarks>
        bool SupportsRead { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IStatesAccess"/> can be used to write states.
        /// </summary>
        /// <remarks>
        /// Returns true to indicate that the <see cref="IStatesAccess.GetWriter"/> can be used, false otherwise.
        /// </remarks>
        bool SupportsWrite { get; }

        /// <summary>
        /// Gets the state reader.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IStatesReader"/> instance that can be used to read states.
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support reading of states.
        /// </para>
        /// </remarks>
        /// <param name="filter">The states filter</param>
        IStatesReader GetReader(StatesFilter filter, bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Counts the states that match the filter without reading them. The token allows
        /// cancellation. Pass true for the lock flag only when the calling thread already holds the
        /// repository lock.
        /// </summary>
        long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Reports whether at least one state matches the filter. Use it when only existence
        /// matters, because it avoids a full count.
        /// </summary>
        bool HasStates(StatesFilter filter, bool callingThreadAlreadyHoldLock = false);


        /// <summary>
        /// Gets the state writer.
        /// </summary>
        /// <remarks>
        /// Returns the <see cref="IStatesWriter"/> instance that can be used to write states
        /// <para>
        /// Throws <see cref="NotSupportedException"/> if the specific DataRepository doesn't support writing of states.
        /// </para>
        /// </remarks>
        IStatesWriter GetWriter(bool callingThreadAlreadyHoldLock = false);
    }
}
