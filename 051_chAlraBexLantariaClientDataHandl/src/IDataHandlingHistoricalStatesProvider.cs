using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Provides access to historical states.
    /// </summary>
    public interface IDataHandlingHistoricalStatesProvider
    {
        /// <summary>
        /// Occurs, when the loading for state data is finished
        /// with success or cancellation.
        /// </summary>
        event EventHandler<IDataHandlingHistoricalStatesProvider, HistoricalStatesLoadingFinishedEventArgs> LoadingFinished;

        /// <summary>
        /// Gets the states according to the specified filter joined with the <c>requestId</c> in a asynchronous way.
        /// </summary>
        /// <param name="requestId">Request identifier.</param>
        /// <param name="filter">State filter to be applied.</param>
        /// <param name="callback">Callback function which is invoked to notify clients about the results.</param>
        void GetStates(Guid requestId, StatesFilter filter, Action<Guid, IEnumerable<ILantariaStateItem>> callback);

        /// <summary>
        /// Gets the states according to the specified filter in a synchronous way.
        /// </summary>
        /// <param name="filter">State filter to be applied to determine the state items. </param>
        /// <returns>Returns an enumerable object of state items.</returns>
        IEnumerable<ILantariaStateItem> GetStates(StatesFilter filter);

        /// <summary>
        /// Gets the state item count according to the specified filter in a synchronous way.
        /// </summary>
        /// <param name="filter">State filter to be applied to determine the state items. </param>
        /// <param name="cancellationToken">Indicates, if the operation has to be cancelled.</param>
        /// <returns>Returns the number of state items.</returns>
        long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Determines whether at least one state is within the specified filter.
        /// </summary>
        /// <param name="statesFilter">State filter to be applied to determine the state items. </param>
        bool HasStates(StatesFilter statesFilter);

        /// <summary>
        /// Cancels the active in the request for the given <c>requestId</c>.
        /// </summary>
        /// <param name="requestId">Request identifier, for which an active request has to be cancelled.</param>
        void CancelRequest(Guid requestId);
    }
}
