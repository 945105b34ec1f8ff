/*
 * Produces summary statistics for a database repository, one table per call. The constructor
 * copies the table definitions of five kinds into stacks. Each ReadStatistics call pops one
 * definition, working through data, events, states, analysis parameters and then general
 * information tables, and returns null once every stack is empty. DataTypesToQuery holds the total
 * number of definitions, which is how many calls yield a result. Data, events and states tables
 * report their total rows plus the rows, min and max within the configured time range. Analysis
 * parameter and general information tables report only their total row count.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Database.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using System.Linq;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// An implementation of <see cref="IDataRepositoryStatisticsReader"/> for the database data repository type.
    /// </summary>
    internal sealed class DatabaseDataRepositoryStatisticsReader : IDataRepositoryStatisticsReader
    {
        /// <summary>
        /// Both arguments are required. The definitions are copied into the stacks here, so the set
        /// of tables this reader visits is fixed at construction.
        /// </summary>
        internal DatabaseDataRepositoryStatisticsReader(DatabaseDataRepository dataRepository, StatisticsDataManagementJobOptions statisticsOptions)
        {
            if (dataRepository == null)
                throw new ArgumentNullException(nameof(dataRepository));
            if (statisticsOptions == null)
                throw new ArgumentNullException(nameof(statisticsOptions));

            _dataRepository = dataRepository;
            _statisticsOptions = statisticsOptions;

            // A Stack filled from a sequence pops in reverse order, so the last definition listed
            // is read first.
            _dataTableDefinitions = new Stack<DataTableDefinition>(_dataRepository.DataAccess.DataTableDefinitions);
            _eventsTableDefinitions = new Stack<EventsTableDefinition>(_dataRepository.EventsAccess.EventTableDefinitions);
            _statesTableDefinitions = new Stack<StatesTableDefinition>(_dataRepository.StatesAccess.StatesTableDefinitions);
            // General information has a single table definition, wrapped in an array so that it is
            // consumed like the other kinds.
            _generalInformationTableDefinitions = new Stack<GeneralInformationTableDefinition>(new[] { _dataRepository.GeneralInformationsAccess.TableDefinition });
            _analysisParametersTableDefinitions = new Stack<AnalysisParametersTableDefinition>(_dataRepository.AnalysisParametersAccess.AnalysisParametersTableDefinitions);

            // Set once here. It stays the same as the stacks are emptied.
            DataTypesToQuery = _dataTableDefinitions.Count + _eventsTableDefinitions.Count + _statesTableDefinitions.Count +
                _analysisParametersTableDefinitions.Count + _generalInformationTableDefinitions.Count;
        }

        public IEnumerable<Tuple<DataRepositoryContentIdentifier, ch.AlraBex.Lantaria.Common.Configuration.DataType>> GetTypesToQuery()
        {
            return DataRepositoryContentIdentifierProvider.GetDataRepositoryContentIdentifiersAndDataTypes();
        }

        /// <summary>
        /// Reads the next summary statistics for the database repository type.
        /// </summary>
        /// <returns>
        /// A <see cref="ISummaryStatistics"/>.
        /// </returns>
        public ISummaryStatistics ReadStatistics()
        {
            // Switches timestamps to maximum precision for the queries of this call. The finally
            // block restores the default even when a query throws or no table is left.
            DatabaseDataManagementHelper.SetTimestampFormatToMaxPrecision(_dataRepository);

            try
            {
                // The order of these checks sets the read order: each kind is fully drained before
                // the next kind starts.
                if (_dataTableDefinitions.Count > 0)
                {
                    return ReadDataStatistics();
                }
                else if (_eventsTableDefinitions.Count > 0)
                {
                    return ReadEventsStatistics();
                }
                else if (_statesTableDefinitions.Count > 0)
                {
                    return ReadStatesStatistics();
                }
                else if (_analysisParametersTableDefinitions.Count > 0)
                {
                    return ReadAnalysisParametersStatistics();
                }
                else if (_generalInformationTableDefinitions.Count > 0)
                {
                    return ReadGeneralInformationStatistics();
                }
                // Every stack is empty, which tells the caller that all tables have been read.
                return null;
            }
            finally
            {
                DatabaseDataManagementHelper.SetTimestampFormatToDefaultPrecision(_dataRepository);
            }
        }

        /// <summary>
        /// Uses the same time range as the summary statistics. The slice length comes from the
        /// advanced statistics options, and the file name from the options' own builder.
        /// </summary>
        public void GenerateAdvancedStatistics()
        {
            //get range
            var from = _statisticsOptions.TimeRangeOptions.FromTime;
            var to = _statisticsOptions.TimeRangeOptions.ToTime;

            DatabaseAdvancedStatisticsHelper.GenerateAdvancedStatistics(_dataRepository, from, to, _statisticsOptions.AdvancedStatisticsOptions.TimeSliceDuration.ToTimeSpan(), _statisticsOptions.GetAdvancedStatisticsFilename(true, true));
        }




        private SummaryStatistics ReadDataStatistics()
        {
            // Pop removes the definition, so each table is read by exactly one call.
            var tableDefinition = _dataTableDefinitions.Pop();

            return ReadSingleTimestampColumnTableStatistics(tableDefinition, tableDefinition.TimestampColumnName);
        }

        private SummaryStatistics ReadGeneralInformationStatistics()
        {
            var tableDefinition = _generalInformationTableDefinitions.Pop();

            // Counts the whole table without a time filter. No timestamps are reported, so min and
            // max are null and the total and selected counts are equal.
            int rowCount = DatabaseDataManagementHelper.GetTableRowCountLite(_dataRepository, tableDefinition.TableName);

            return new SummaryStatistics(DataRepositoryContentIdentifierProvider.GetDataRepositoryContentIdentifier(tableDefinition), null, null, rowCount, rowCount);
        }

        private SummaryStatistics ReadStatesStatistics()
        {
            var tableDefinition = _statesTableDefinitions.Pop();

            int rowCount = DatabaseDataManagementHelper.GetTableRowCountLite(_dataRepository, tableDefinition.TableName);
            // States have a begin and an end timestamp column. Both are passed to the count and to
            // the min/max lookup for the configured range.
            int selectedRowCount = DatabaseDataManagementHelper.GetTableRowCount(_dataRepository, tableDefinition.TableName, tableDefinition.TimestampBeginColumnName, tableDefinition.TimestampEndColumnName, _statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime);
            DateTime? minTimestampInTable, maxTimestampInTable;

            DatabaseDataManagementHelper.GetTableMinMaxTimestamp(_dataRepository, tableDefinition.TableName, tableDefinition.TimestampBeginColumnName, tableDefinition.TimestampEndColumnName, _statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime, false, out minTimestampInTable, out maxTimestampInTable);

            return new SummaryStatistics(DataRepositoryContentIdentifierProvider.GetDataRepositoryContentIdentifier(tableDefinition), minTimestampInTable, maxTimestampInTable, rowCount, selectedRowCount);
        }

        private SummaryStatistics ReadEventsStatistics()
        {
            var tableDefinition = _eventsTableDefinitions.Pop();

            return ReadSingleTimestampColumnTableStatistics(tableDefinition, tableDefinition.TimestampColumnName);
        }

        private SummaryStatistics ReadAnalysisParametersStatistics()
        {
            var tableDefinition = _analysisParametersTableDefinitions.Pop();

            // As with general information, only the total row count is reported, so the total and
            // selected counts are equal and min and max are null.
            int rowCount = DatabaseDataManagementHelper.GetTableRowCountLite(_dataRepository, tableDefinition.TableName);

            return new SummaryStatistics(DataRepositoryContentIdentifierProvider.GetDataRepositoryContentIdentifier(tableDefinition), null, null, rowCount, rowCount);
        }

        /// <summary>
        /// Shared by data and events tables, which both have a single timestamp column. It reports
        /// the total rows, the rows between FromTime and ToTime, and the min and max timestamps
        /// returned through nullable out parameters.
        /// </summary>
        private SummaryStatistics ReadSingleTimestampColumnTableStatistics(ITableDefinition tableDefinition, string timestampColumnName)
        {
            int rowCount = DatabaseDataManagementHelper.GetTableRowCountLite(_dataRepository, tableDefinition.TableName);
            int selectedRowCount = DatabaseDataManagementHelper.GetTableRowCount(_dataRepository, tableDefinition.TableName, timestampColumnName, _statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime);
            DateTime? minTimestampInTable, maxTimestampInTable;

            DatabaseDataManagementHelper.GetTableMinMaxTimestamp(_dataRepository, tableDefinition.TableName, timestampColumnName, _statisticsOptions.TimeRangeOptions.FromTime, _statisticsOptions.TimeRangeOptions.ToTime, out minTimestampInTable, out maxTimestampInTable);

            return new SummaryStatistics(DataRepositoryContentIdentifierProvider.GetDataRepositoryContentIdentifier(tableDefinition), minTimestampInTable, maxTimestampInTable, rowCount, selectedRowCount);
        }

        private readonly DatabaseDataRepository _dataRepository;
        private readonly StatisticsDataManagementJobOptions _statisticsOptions;

        /// <summary>
        /// Readonly fixes only the references. Each stack is emptied as ReadStatistics pops from
        /// it.
        /// </summary>
        private readonly Stack<DataTableDefinition> _dataTableDefinitions;
        private readonly Stack<EventsTableDefinition> _eventsTableDefinitions;
        private readonly Stack<StatesTableDefinition> _statesTableDefinitions;
        private readonly Stack<GeneralInformationTableDefinition> _generalInformationTableDefinitions;
        private readonly Stack<AnalysisParametersTableDefinition> _analysisParametersTableDefinitions;

        public int DataTypesToQuery { get; }
    }
}
