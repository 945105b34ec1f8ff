using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// State-specific access to the archive: mappings, definitions, range, statistics, writers,
    /// counting and updaters.
    /// </summary>
    public interface IHdStatesAccess : IStatesAccess, IHdAccess
    {
        /// <summary>
        /// To reach full file mapping instance of the data access.
        /// </summary>
        new IHdStatesFilesMapping FilesMapping { get; }

        /// <summary>
        /// Hd states file definitions.
        /// </summary>
        IEnumerable<IHdStatesFileDefinition> StatesFileDefinitions { get; }

        /// <summary>
        /// Use this method only in rare situations since this functionality is provided within the IDataRepositoryStateMachine.
        /// </summary>
        /// <param name="dataRange">The <see cref="TimeRange"/> object containing the repository's state range.</param>
        /// <returns>Returns <c>true</c> if a range is available for this data repository; <c>false</c> otherwise.</returns>
        bool TryGetStatesRange(out TimeRange dataRange);

        /// <summary>
        /// Possible updaters to apply for the data in the repository.
        /// </summary>
        IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent);

        /// <summary>
        /// Gets an <see cref="IHdStatesStatisticsReader"/> object to query statistics.
        /// </summary>
        IHdStatesStatisticsReader GetStatisticsReader();

        /// <summary>
        /// Gets an <see cref="IHdStatesWriter"/> object.
        /// </summary>
        IHdStatesWriter GetWriter(IHdStatesFileOptions statesFileOptions, bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Gets an <see cref="IHdStatesWriter"/> object.
        /// </summary>
        IHdStatesWriter GetWriter(bool callingThreadAlreadyHoldLock = false);

        /// <summary>
        /// Counts a number of states given the data types constraint and time range.
        /// </summary>
        long GetStatesCount(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);
    }
}
