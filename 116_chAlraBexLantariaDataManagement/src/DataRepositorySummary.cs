/*
 * Collects per-content counts and timestamp ranges, plus configuration revisions, and writes them
 * as a tab-aligned text report. The constructor registers each known content identifier with zero
 * counts. AddStatistic merges later figures into those entries, and the AddConfiguration overloads
 * keep one entry per configuration revision. WriteSummaryToFile reads both collections and writes
 * header lines, then a measurement section, a state and reference data section and a configuration
 * section; the first two each start with a totals row. Every table row goes through the one
 * composite format chosen in the constructor, so all sections share the same columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.TimeDisplay;
using Lantaria;

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    ///     This object manages statistics and summaries about
    ///     a data repository content
    /// </summary>
    public class DataRepositorySummary
    {
        #region Construction and Destruction

        /// <summary>
        /// Only identifiers passed here can later receive statistics, because AddStatistic ignores
        /// unknown ones. A duplicate identifier in dataTypes makes Dictionary.Add throw
        /// ArgumentException. shouldIncludeTotals only picks the row format; the total values are
        /// still stored.
        /// </summary>
        public DataRepositorySummary(string operationDescription, string totalHeading, string countHeading, 
            IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> dataTypes, bool shouldIncludeTotals)
        {
            // OrderBy on a bool sorts false before true, so non-Event types come first, then
            // Events, each group by name. The measurement section has no sort of its own and lists
            // rows in dictionary enumeration order.
            foreach (var t in dataTypes.OrderBy(t => t.Item2.Equals(DataType.Event)).ThenBy(t => t.Item1.Name)) //keeps Events at end of dict, sets the dict in order
            {
                // Entries start with zero counts and null timestamps, so a type that never gets a
                // statistic still prints a row with 0 and empty dates.
                m_dataTypeStatistics.Add(t.Item1, new SummaryContent(t.Item2, 0, 0, null, null));
            }
            m_operationDescription = operationDescription;
            m_totalHeading = totalHeading;
            m_countHeading = countHeading;
            // The format without totals has no {1} placeholder, so the total argument passed to
            // every WriteLine is silently skipped and the Total column disappears from all rows.
            m_statisticLineFormatToUse = shouldIncludeTotals ? STATISTIC_LINE_FORMAT : STATISTIC_LINE_FORMAT_WITHOUT_TOTALS;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Replaces any earlier header. It is written as the first line of the file, and null means
        /// no such line.
        /// </summary>
        public void AddAdditionalHeader(string header)
        {
            m_additionnalHeader = header;
        }

        /// <summary>
        ///     Add a single statistic
        /// </summary>
        /// <param name="identifier">Data repository content identifier</param>
        /// <param name="totalCount">Total number of elements</param>
        /// <param name="currentCount">Number of elements of interest by user</param>
        /// <param name="firstTimestamp">Time of the first element of interest by user</param>
        /// <param name="lastTimestamp">Time of the last element of interest by user</param>
        public void AddStatistic(DataRepositoryContentIdentifier identifier, long totalCount, long currentCount,
            DateTime? firstTimestamp, DateTime? lastTimestamp)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }

            // Statistics for identifiers not registered in the constructor are dropped without
            // error.
            if (m_dataTypeStatistics.ContainsKey(identifier))
            {
                // Current counts add up across calls, but the total below is overwritten, so the
                // last call's total wins. For example, calls with (100, 5) then (120, 7) leave
                // total 120 and current 12.
                m_dataTypeStatistics[identifier].CurrentCount += currentCount;
                m_dataTypeStatistics[identifier].TotalCount = totalCount;

                // A lifted comparison with a null operand is false, so a null firstTimestamp never
                // replaces a stored value. The stored value is replaced only when it is still null
                // or later than the new one; for example, stored 10:00 and new 09:00 gives 09:00.
                if (( firstTimestamp != null && m_dataTypeStatistics[identifier].FirstTimestamp == null ) ||
                    m_dataTypeStatistics[identifier].FirstTimestamp > firstTimestamp)
                {
                    m_dataTypeStatistics[identifier].FirstTimestamp = firstTimestamp;
                }

                // Mirror of the rule above: a non-null lastTimestamp is kept when nothing is
                // stored yet or when it is later than the stored one.
                if (( lastTimestamp != null && m_dataTypeStatistics[identifier].LastTimestamp == null ) ||
                    m_dataTypeStatistics[identifier].LastTimestamp < lastTimestamp)
                {
                    m_dataTypeStatistics[identifier].LastTimestamp = lastTimestamp;
                }
            }
        }

        /// <summary>
        ///     Add a configuration information.
        ///     If a configuration with the same revision was already added,
        ///     no new configuration will be added
        /// </summary>
        /// <param name="configuration">Configuration information to add</param>
        public void AddConfiguration(LantariaConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // The first configuration with a given revision wins; later calls with the same
            // revision are ignored. Counts are fixed at 1 and 1.
            if (!m_configurations.Any(c => c.Configuration.Revision.Equals(configuration.Revision)))
            {
                m_configurations.Add(new SummaryConfiguration(configuration, 1, 1));
            }
        }

        /// <summary>
        ///     Add a configuration information.
        ///     If a configuration with the same revision was already added,
        ///     the latter one (with the old data) will be replaced.
        /// </summary>
        /// <param name="configuration">Configuration information to add</param>
        /// <param name="totalCount">Number of measurements for the corresponding configuration</param>
        /// <param name="currentCount">Number of measurements of interest by user for the corresponding configuration</param>
        public void AddConfiguration(LantariaConfiguration configuration, int totalCount, int currentCount)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // Both overloads keep at most one entry per revision, which is what keeps
            // SingleOrDefault from throwing on multiple matches.
            var c = m_configurations.SingleOrDefault(cfg => cfg.Configuration.Revision.Equals(configuration.Revision));
            if (c != null)
            {
                // The new entry is appended after the removal, so a replaced revision moves to the
                // end of the list. The report sorts by activation date, so this does not change
                // output order.
                m_configurations.Remove(c);
            }
            m_configurations.Add(new SummaryConfiguration(configuration, totalCount, currentCount));
        }

        /// <summary>
        ///     Write this summary to some text file with format:
        ///     <list type="bullet">
        ///         <item>ration type name</item>
        ///         <item>number of values</item>
        ///         <item>first timestamp</item>
        ///         <item>last timestamp</item>
        ///     </list>
        ///     Each item is separated by anhorizontal tab
        /// </summary>
        /// <param name="filename">Destination filename</param>
        /// <param name="appendToFileIfFileExists">Whether to append to the file</param>
        public void WriteSummaryToFile(string filename, bool appendToFileIfFileExists = false)
        {
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }

            // Without append, any existing file is removed first so the StreamWriter below starts
            // a new file. An exception from this step or from the filename check happens before
            // the try, so it reaches the caller.
            if (!appendToFileIfFileExists)
            {
                filename.SafeDelete(10000);
            }

            // Sets a process-wide time zone on the shared manager and restores the previous one,
            // if any, when done; GetDateTimeText output while writing is in UTC.
            var previousSiteTimeZoneInfo = TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo;
            TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = TimeZoneInfo.Utc; //set UTC as the time zone used for text representation of timestamps
            // From here on, any failure, including opening the file, is logged and swallowed, so
            // the caller cannot tell whether the file was written.
            try
            {
                //Write the summary file that goes along the bundle
                using (var fileWriter = new StreamWriter(filename, appendToFileIfFileExists, Encoding.UTF8))
                {
                    if (m_additionnalHeader != null)
                    {
                        fileWriter.WriteLine(m_additionnalHeader);
                    }
                    fileWriter.WriteLine(Properties.Resources.SummaryFile_CymeDorVersion, LantariaEnvironment.Instance.InformationalVersion);
                    fileWriter.WriteLine(DataManagementHelper.GetLocalComputerTimestampDescription());
                    // DateTime.Now is the local clock value handed to the resource format string,
                    // not passed through GetDateTimeText.
                    fileWriter.WriteLine(Properties.Resources.SummaryFile_CreationTime, DateTime.Now);

                    if (!String.IsNullOrEmpty(m_operationDescription))
                    {
                        fileWriter.WriteLine(m_operationDescription);
                    }
                    WriteSectionHeader(fileWriter, Properties.Resources.SummaryFile_HeadingMeasurementData);

                    // These three data types form the state and reference section; every other
                    // type counts as measurement data.
                    var statesAndAnalysisParameters = new[]
                    {
                        DataType.Undefined, DataType.State, DataType.GeneralInformations
                    };

                    // This is a deferred query. It is evaluated again by each Sum, Min, Max and
                    // the foreach below, each time against the current dictionary.
                    var measurementDataSummaries = m_dataTypeStatistics
                        .Where(s => !statesAndAnalysisParameters.Contains(s.Value.DataType));

                    // The section total row sums the per-type figures. For example, types with
                    // totals 100 and 50 and currents 10 and 5 print 150 and 15 with an empty name
                    // column.
                    var measurementDataSummaryTotal = measurementDataSummaries.Sum(s => s.Value.TotalCount);
                    var measurementDataSummaryCount = measurementDataSummaries.Sum(s => s.Value.CurrentCount);
                    // Min over nullable DateTime values returns null for an empty sequence, so a
                    // section with no timestamps prints empty date columns instead of throwing.
                    var measurementDataSummaryFirst = measurementDataSummaries
                        .Select(s => s.Value.FirstTimestamp)
                        .Where(t => t.HasValue)
                        .Min();
                    var measurementDataSummaryLast = measurementDataSummaries
                        .Select(s => s.Value.LastTimestamp)
                        .Where(t => t.HasValue)
                        .Max();

                    // A totals row has an empty first column, which tells it apart from the named
                    // detail rows that follow.
                    fileWriter.WriteLine(m_statisticLineFormatToUse, string.Empty, measurementDataSummaryTotal, measurementDataSummaryCount, 
                        measurementDataSummaryFirst.HasValue ? measurementDataSummaryFirst.Value.GetDateTimeText() : string.Empty,
                        measurementDataSummaryLast.HasValue ? measurementDataSummaryLast.Value.GetDateTimeText() : string.Empty
                    );

                    foreach (var s in measurementDataSummaries)
                    {
                        var firstText = s.Value.FirstTimestamp.HasValue ? s.Value.FirstTimestamp.Value.GetDateTimeText() : String.Empty;
                        var lastText = s.Value.LastTimestamp.HasValue ? s.Value.LastTimestamp.Value.GetDateTimeText() : String.Empty;
                        fileWriter.WriteLine(m_statisticLineFormatToUse, s.Key.Name, s.Value.TotalCount, s.Value.CurrentCount, firstText, lastText);
                    }
                    // A blank line separates this section from the next section header.
                    fileWriter.Write(Environment.NewLine);

                    WriteSectionHeader(fileWriter, Properties.Resources.SummaryFile_HeadingStateAndRefData);

                    // Unlike the measurement section, these rows are sorted explicitly: by the
                    // DataType enum value, then by identifier name.
                    var stateAndRefDataSummaries = m_dataTypeStatistics
                        .Where(s => statesAndAnalysisParameters.Contains(s.Value.DataType))
                        .OrderBy(s => s.Value.DataType)
                        .ThenBy(s => s.Key.Name);

                    var stateAndRefDataSummaryTotal = stateAndRefDataSummaries.Sum(s => s.Value.TotalCount);
                    var stateAndRefDataSummaryCount = stateAndRefDataSummaries.Sum(s => s.Value.CurrentCount);
                    var stateAndRefDataSummaryFirst = stateAndRefDataSummaries
                        .Select(s => s.Value.FirstTimestamp)
                        .Where(t => t.HasValue)
                        .Min();
                    var stateAndRefDataSummaryLast = stateAndRefDataSummaries
                        .Select(s => s.Value.LastTimestamp)
                        .Where(t => t.HasValue)
                        .Max();

                    fileWriter.WriteLine(m_statisticLineFormatToUse, string.Empty, stateAndRefDataSummaryTotal, stateAndRefDataSummaryCount,
                        stateAndRefDataSummaryFirst.HasValue ? stateAndRefDataSummaryFirst.Value.GetDateTimeText() : string.Empty,
                        stateAndRefDataSummaryLast.HasValue ? stateAndRefDataSummaryLast.Value.GetDateTimeText() : string.Empty
                    );

                    foreach (var s in stateAndRefDataSummaries)
                    {
                        var firstText = s.Value.FirstTimestamp.HasValue ? s.Value.FirstTimestamp.Value.GetDateTimeText() : String.Empty;
                        var lastText = s.Value.LastTimestamp.HasValue ? s.Value.LastTimestamp.Value.GetDateTimeText() : String.Empty;
                        fileWriter.WriteLine(m_statisticLineFormatToUse, s.Key.Name, s.Value.TotalCount, s.Value.CurrentCount, firstText, lastText);
                    }
                    fileWriter.Write(Environment.NewLine);

                    // Runs inside the using block, so the configuration section is written before
                    // the writer is flushed and closed.
                    WriteConfigurationStatistics(fileWriter);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; a partly written file can remain on disk.
                _logger.Error(ex, "Unable to write summary to file");
            }
            finally
            {
                // When no time zone was set before, UTC stays in place after the method returns.
                if (previousSiteTimeZoneInfo != null)
                {
                    TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = previousSiteTimeZoneInfo;
                }
            }
        }

        #endregion

        /// <summary>
        /// Configurations are listed newest activation first. Each row reuses the statistic
        /// columns: the name and revision take the name column, and the activation and deactivation
        /// dates take the first and last timestamp columns.
        /// </summary>
        private void WriteConfigurationStatistics(TextWriter fileWriter)
        {
            if (fileWriter == null)
            {
                throw new ArgumentNullException("fileWriter");
            }

            WriteSectionHeader(fileWriter, Properties.Resources.SummaryFile_HeadingConfiguration);
            var configurationInformationLines = m_configurations.OrderByDescending(c => c.Configuration.ActivationDate);

            foreach (var config in configurationInformationLines)
            {
                // For example, a configuration named "Main" at revision 3 gives "- Main (rev. 3)",
                // followed by the active word when its status is Active.
                var prefix = string.Format("- {0} (rev. {1})", config.ConfigurationName, config.Configuration.Revision);
                if (config.IsActiveConfiguration)
                {
                    prefix += " " + Properties.Resources.Word_Active;
                }

                // An active configuration shows the not-applicable text instead of a deactivation
                // date.
                fileWriter.WriteLine(m_statisticLineFormatToUse, prefix, config.TotalCount, config.CurrentCount, config.Configuration.ActivationDate.GetDateTimeText(), 
                    config.IsActiveConfiguration ? Properties.Resources.NotApplicable : config.Configuration.DeactivationDate.GetDateTimeText());
            }
        }

        #region Private methods

        /// <summary>
        /// dataType is the section title text shown in the name column. The method writes a blank
        /// line, a row of column headings, and optionally a second heading row.
        /// </summary>
        private void WriteSectionHeader(TextWriter fileWriter, string dataType)
        {
            if (fileWriter == null)
            {
                throw new ArgumentNullException("fileWriter");
            }

            fileWriter.Write(Environment.NewLine);
            fileWriter.WriteLine(m_statisticLineFormatToUse, dataType, Properties.Resources.SummaryFile_HeadingTotal, Properties.Resources.SummaryFile_HeadingCount,
                Properties.Resources.SummaryFile_HeadingFirstEntry, Properties.Resources.SummaryFile_HeadingLastEntry);

            // The custom headings row is written only when both headings are non-empty; if either
            // is missing, neither is shown.
            if (!String.IsNullOrEmpty(m_countHeading) && !String.IsNullOrEmpty(m_totalHeading))
            {
                fileWriter.WriteLine(m_statisticLineFormatToUse, String.Empty, m_totalHeading, m_countHeading, String.Empty, String.Empty);
            }
        }

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("DataRepositorySummary");
        private readonly string m_operationDescription;
        private readonly string m_totalHeading;
        private readonly string m_countHeading;
        /// <summary>
        /// Tab-separated columns: name left-aligned in 40 characters, total and count right-aligned
        /// in 20, and both dates left-aligned in 20. Longer values are not cut, so they push later
        /// columns to the right.
        /// </summary>
        private const string STATISTIC_LINE_FORMAT = "{0,-40}\t{1,20}\t{2,20}\t{3,-20}\t{4,-20}";
        /// <summary>
        /// Same layout with the total column removed. Argument indexes still match the
        /// five-argument calls.
        /// </summary>
        private const string STATISTIC_LINE_FORMAT_WITHOUT_TOTALS = "{0,-40}\t{2,20}\t{3,-20}\t{4,-20}";
        /// <summary>
        /// Fixed at construction, so one summary never mixes layouts.
        /// </summary>
        private readonly string m_statisticLineFormatToUse;
        private string m_additionnalHeader;
        /// <summary>
        /// Keys are the identifiers registered in the constructor; AddStatistic only updates values
        /// and never adds keys.
        /// </summary>
        private readonly Dictionary<DataRepositoryContentIdentifier, SummaryContent> m_dataTypeStatistics = new Dictionary<DataRepositoryContentIdentifier, SummaryContent>();
        /// <summary>
        /// Holds at most one entry per configuration revision.
        /// </summary>
        private readonly List<SummaryConfiguration> m_configurations = new List<SummaryConfiguration>();

        #endregion

        #region Inner types

        //stores a configuration and how many times it was used
        private class SummaryConfiguration
        {
            public ConfigurationInformation Configuration { get; }
            public string ConfigurationName { get; }
            public bool IsActiveConfiguration { get; }
            public int TotalCount { get; }
            public int CurrentCount { get; }

            /// <summary>
            /// Copies the configuration's identifying values, name and active flag at the time of
            /// the call. A later status change on the source object does not change how this entry
            /// is reported.
            /// </summary>
            public SummaryConfiguration(LantariaConfiguration configuration, int totalCount, int currentCount)
            {
                if (configuration == null)
                {
                    throw new ArgumentNullException("configuration");
                }
                Configuration = new ConfigurationInformation(configuration.Id, configuration.Revision, configuration.ActivationDate,
                    configuration.DeactivationDate, configuration.LastModification, configuration.Status);
                ConfigurationName = configuration.Name;
                IsActiveConfiguration = configuration.Status == ConfigurationStatus.Active;
                TotalCount = totalCount;
                CurrentCount = currentCount;
            }
        }

        //stores quantity of data and timestamps for a particular data type in the summary
        private class SummaryContent
        {
            /// <summary>
            /// Counts are long here while both constructors take int counts; AddStatistic can grow
            /// CurrentCount past the int range.
            /// </summary>
            public long TotalCount { get; set; }
            public long CurrentCount { get; set; }
            public DateTime? FirstTimestamp { get; set; }
            public DateTime? LastTimestamp { get; set; }
            public DataType DataType { get; }

            public SummaryContent(DataType dataType, int totalCount, int currentCount, DateTime? firstTimestamp, DateTime? lastTimestamp)
            {
                TotalCount = totalCount;
                CurrentCount = currentCount;
                FirstTimestamp = firstTimestamp;
                LastTimestamp = lastTimestamp;
                DataType = dataType;
            }
        }

        #endregion
    }
}
