/*
 * Reads summary statistics for an HD repository one content file at a time. The constructor copies
 * the repository's data, events, states and analysis-parameters file definitions into four stacks.
 * Each ReadStatistics call pops one definition from the first non-empty stack, in that group
 * order, and returns statistics for it. Once all four stacks are empty it returns null, so callers
 * loop until they get null. DataTypesToQuery and GetTypesToQuery re-enumerate the repository's
 * definitions rather than the stacks, so their results do not shrink as reads progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd;

internal sealed class HdDataRepositoryStatisticsReader : IDataRepositoryStatisticsReader
{
    private readonly IHdDataRepository _dataRepository;
    private readonly StatisticsDataManagementJobOptions _statisticsOptions;
    /// <summary>
    /// A stack built from a sequence pushes the items in enumeration order, so Pop returns the last
    /// definition first. For example, definitions A, B, C are read as C, B, A.
    /// </summary>
    private readonly Stack<IHdDataFileDefinition> _dataFileDefinitions;
    private readonly Stack<IHdEventsFileDefinition> _eventFileDefinitions;
    private readonly Stack<IHdStatesFileDefinition> _stateFileDefinitions;
    private readonly Stack<IHdAnalysisParametersFileDefinition> _analysisParametersFileDefinitions;

    /// <summary>
    /// Summed from the repository's definition lists on every access, not from the stacks, so the
    /// value stays the same while ReadStatistics consumes definitions. If those lists do not
    /// change, it equals the number of non-null results ReadStatistics yields.
    /// </summary>
    public int DataTypesToQuery => _dataRepository.DataAccess.DataFilesDefinitions.Count()
                                      + _dataRepository.EventsAccess.EventsFileDefinitions.Count()
                                      + _dataRepository.StatesAccess.StatesFileDefinitions.Count()
                                      + _dataRepository.AnalysisParametersAccess.AnalysisParametersFileDefinitions.Count();

    /// <summary>
    /// Initializes a new instance of the <see cref="HdDataRepositoryStatisticsReader"/> class
    /// that reads <see cref="SummaryStatistics"/> for a Hd <see cref="IHdDataRepository"/>
    /// </summary>
    /// <param name="dataRepository"><see cref="IHdDataRepository"/> to read statistics from</param>
    /// <param name="statisticsOptions"><see cref="StatisticsDataManagementJobOptions"/> to define how to read statistics</param>
    internal HdDataRepositoryStatisticsReader(IHdDataRepository dataRepository, StatisticsDataManagementJobOptions statisticsOptions)
    {
        _dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
        _statisticsOptions = statisticsOptions ?? throw new ArgumentNullException(nameof(statisticsOptions));
        // The definition lists are enumerated once here. Later reads work from these snapshots,
        // not from the repository's lists.
        _dataFileDefinitions = new Stack<IHdDataFileDefinition>(_dataRepository.DataAccess.DataFilesDefinitions);
        _eventFileDefinitions = new Stack<IHdEventsFileDefinition>(_dataRepository.EventsAccess.EventsFileDefinitions);
        _stateFileDefinitions = new Stack<IHdStatesFileDefinition>(_dataRepository.StatesAccess.StatesFileDefinitions);
        _analysisParametersFileDefinitions = new Stack<IHdAnalysisParametersFileDefinition>(_dataRepository.AnalysisParametersAccess.AnalysisParametersFileDefinitions);
    }

    /// <summary>
    /// Reads the <see cref="SummaryStatistics"/> of the <see cref="IHdDataRepository"/>
    /// using <see cref="TimeRangeOptionsBase.FromTime"/> and <see cref="TimeRangeOptionsBase.ToTime"/>
    /// </summary>
    /// <returns><see cref="SummaryStatistics"/> of the <see cref="IHdDataRepository"/></returns>
    public ISummaryStatistics ReadStatistics()
    {
        // Groups are drained strictly in order: no event file is read until every data file
        // definition has been popped, and so on for states and analysis parameters.
        if (_dataFileDefinitions.Count > 0)
        {
            return ReadDataStatistics();
        }
        if (_eventFileDefinitions.Count > 0)
        {
            return ReadEventStatistics();
        }
        if (_stateFileDefinitions.Count > 0)
        {
            return ReadStatesStatistics();
        }
        if (_analysisParametersFileDefinitions.Count > 0)
        {
            return ReadAnalysisParametersStatistics();
        }
        // Reached only when all four stacks are empty. Every later call also returns null, because
        // nothing refills the stacks.
        return null;
    }

    /// <summary>
    /// Not applicable for <see cref="IHdDataRepository"/>
    /// </summary>
    public void GenerateAdvancedStatistics()
    {
        // Always throws, whatever the state of the reader.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Should return an <see cref="IEnumerable{T}"/> of the data types to query of the <see cref="IHdDataRepository"/>.
    /// </summary>
    public IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToQuery()
    {
        // The query is deferred, so the definition lists are enumerated when the caller iterates.
        // Data files keep their own DataType, while events and states get a fixed type and
        // analysis parameters are tagged Undefined. The group order matches ReadStatistics, but
        // within a group the order is the reverse of the pop order.
        return _dataRepository.DataAccess.DataFilesDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, d.DataType))
               .Concat(_dataRepository.EventsAccess.EventsFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Event)))
               .Concat(_dataRepository.StatesAccess.StatesFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.State)))
               .Concat(_dataRepository.AnalysisParametersAccess.AnalysisParametersFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Undefined)));
    }

    private SummaryStatistics ReadDataStatistics()
    {
        IHdDataFileDefinition definition = _dataFileDefinitions.Pop();
        // The requested range comes straight from the options' FromTime and ToTime. It is used
        // both for the in-range count and to bound the first/last time lookup.
        var range = new TimeRange(_statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime);
        long count = _dataRepository.DataAccess.GetDataCount(definition, range);
        // When the option is All, the requested range already covers everything, so the in-range
        // count is reused as the total and the second query is skipped. Otherwise the total is
        // counted over DateTime.MinValue to DateTime.MaxValue. For example, 120 records in the
        // requested range out of 500 overall gives totalCount 500 and count 120.
        long totalCount = _statisticsOptions.TimeRangeOptions.TimeRangeOption == TimeRangeOption.All
                              ? count
                              : _dataRepository.DataAccess.GetDataCount(definition, new TimeRange(DateTime.MinValue, DateTime.MaxValue));
        using IHdDataStatisticsReader reader = _dataRepository.DataAccess.GetStatisticsReader();
        // The data reader is looked up by the content identifier's Identifier, whereas the events
        // and states readers take the whole definition. If no time range is found, Min and Max are
        // null but both counts are still reported. The reader is disposed when the method returns,
        // after the result is built.
        return reader.TryGetDataTimeRange(definition.FileContentIdentifier.Identifier, range, out TimeRange timeRange)
                   ? new SummaryStatistics(definition.FileContentIdentifier,
                                                    timeRange.Min,
                                                    timeRange.Max,
                                                    (int)totalCount,
                                                    (int)count)
                   : new SummaryStatistics(definition.FileContentIdentifier,
                                                    null,
                                                    null,
                                                    (int)totalCount,
                                                    (int)count);
    }

    private SummaryStatistics ReadEventStatistics()
    {
        IHdEventsFileDefinition definition = _eventFileDefinitions.Pop();
        var range = new TimeRange(_statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime);
        // Same counting scheme as for data files, using the events access: an in-range count, plus
        // a full-range total unless the option is All.
        long count = _dataRepository.EventsAccess.GetEventsCount(definition, range);
        long totalCount = _statisticsOptions.TimeRangeOptions.TimeRangeOption == TimeRangeOption.All
                              ? count
                              : _dataRepository.EventsAccess.GetEventsCount(definition, new TimeRange(DateTime.MinValue, DateTime.MaxValue));
        using IHdEventsStatisticsReader reader = _dataRepository.EventsAccess.GetStatisticsReader();
        // Min and Max become null when the events reader finds no time range within the requested
        // range.
        return reader.TryGetEventsTimeRange(definition, range, out TimeRange timeRange)
                   ? new SummaryStatistics(definition.FileContentIdentifier,
                                                    timeRange.Min,
                                                    timeRange.Max,
                                                    (int)totalCount,
                                                    (int)count)
                   : new SummaryStatistics(definition.FileContentIdentifier,
                                                    null,
                                                    null,
                                                    (int)totalCount,
                                                    (int)count);
    }

    private SummaryStatistics ReadStatesStatistics()
    {
        IHdStatesFileDefinition definition = _stateFileDefinitions.Pop();
        var range = new TimeRange(_statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime);
        // Same counting scheme again, using the states access and its own statistics reader.
        long count = _dataRepository.StatesAccess.GetStatesCount(definition, range);
        long totalCount = _statisticsOptions.TimeRangeOptions.TimeRangeOption == TimeRangeOption.All
                              ? count
                              : _dataRepository.StatesAccess.GetStatesCount(definition, new TimeRange(DateTime.MinValue, DateTime.MaxValue));
        using IHdStatesStatisticsReader reader = _dataRepository.StatesAccess.GetStatisticsReader();
        // Min and Max become null when the states reader finds no time range within the requested
        // range.
        return reader.TryGetStatesTimeRange(definition, range, out TimeRange timeRange)
                   ? new SummaryStatistics(definition.FileContentIdentifier,
                                                    timeRange.Min,
                                                    timeRange.Max,
                                                    (int)totalCount,
                                                    (int)count)
                   : new SummaryStatistics(definition.FileContentIdentifier,
                                                    null,
                                                    null,
                                                    (int)totalCount,
                                                    (int)count);
    }

    private SummaryStatistics ReadAnalysisParametersStatistics()
    {
        IHdAnalysisParametersFileDefinition definition = _analysisParametersFileDefinitions.Pop();
        // Analysis parameters are counted without any time range, so the time-range option has no
        // effect. The same count is used as both total and in-range count, and Min and Max are
        // always null.
        long count = _dataRepository.AnalysisParametersAccess.GetAnalysisParametersCount(definition);
        return new SummaryStatistics(definition.FileContentIdentifier,
                                                null,
                                                null,
                                                (int)count,
                                                (int)count);
    }
}
