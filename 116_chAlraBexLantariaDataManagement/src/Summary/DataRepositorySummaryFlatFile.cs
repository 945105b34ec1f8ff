/*
 * Writes a tab-separated, column-aligned text summary of repository statistics to a file. The
 * constructor creates a zeroed statistic for each data type and picks the line format that every
 * row uses. WriteSummaryToFile switches the site time zone to UTC, then writes these parts in
 * order: the optional incremental-copy line, the header block, the measurement-data section, the
 * state and reference-data section, and the configuration section. Each section is a heading row,
 * a row of section totals, then one row per item. Timestamps are formatted as site time, so they
 * come out in UTC while the switch is in effect.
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

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    public class DataRepositorySummaryFlatFile : DataRepositorySummaryBase
    {
        /// <summary>
        /// Columns are separated by tabs: the name is left-aligned in 40 characters, total and
        /// count are right-aligned in 20, and the first and last entry are left-aligned in 20.
        /// </summary>
        private const string STATISTIC_LINE_FORMAT = "{0,-40}\t{1,20}\t{2,20}\t{3,-20}\t{4,-20}";
        /// <summary>
        /// Skips placeholder {1}, so callers still pass the total argument but it is not printed;
        /// both formats take the same argument list.
        /// </summary>
        private const string STATISTIC_LINE_FORMAT_WITHOUT_TOTALS = "{0,-40}\t{2,20}\t{3,-20}\t{4,-20}";

        public DataRepositorySummaryFlatFile(string operationDescription, string totalHeading, string countHeading, IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> dataTypes, bool shouldIncludeTotals = true)
        {
            // Ordering by the boolean puts false before true, so every non-Event type is added
            // before the Event types, and each group is sorted by name.
            foreach (var item in dataTypes.OrderBy(t => t.Item2.Equals(DataType.Event)).ThenBy(t => t.Item1.Name))
            {
                // Counts start at zero and timestamps at null until they are filled in; a null
                // timestamp is printed as an empty cell.
                DataTypeStatistics.Add(item.Item1, new DataTypeStatistic(item.Item2, 0, 0, null, null));
            }

            OperationDescription = operationDescription;
            _totalHeading = totalHeading;
            _countHeading = countHeading;
            // When totals are excluded, the Total column disappears from every row, heading rows
            // included.
            _statisticLineFormatToUse = shouldIncludeTotals ? STATISTIC_LINE_FORMAT : STATISTIC_LINE_FORMAT_WITHOUT_TOTALS;
        }

        public override void SetIncrementalCopyInformation(string incrementalInformation)
        {
            IncrementalCopy = incrementalInformation;
        }

        public override void WriteSummaryToFile(string filename, bool appendToFileIfFileExists = false)
        {
            // A null or an empty name both throw, and this happens before the time zone is
            // touched.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }

            if (!appendToFileIfFileExists)
            {
                // When appending, the new summary is written after the existing content of the
                // file.
                FileEx.SafeDelete(filename);
            }

            // Switches the site time zone to UTC before any timestamps are formatted.
            // AsSiteTimeZone below therefore renders UTC; the previous zone is restored after.
            var previousSiteTimeZoneInfo = TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo;
            TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = TimeZoneInfo.Utc; 

            try
            {
                using (var fileWriter = new StreamWriter(filename, appendToFileIfFileExists, Encoding.UTF8))
                {
                    // Written first, and only when SetIncrementalCopyInformation has supplied
                    // text.
                    if (!string.IsNullOrEmpty(IncrementalCopy))
                    {
                        fileWriter.WriteLine(IncrementalCopy);
                    }

                    WriteSummarySection(fileWriter);

                    // Measurement Data
                    WriteSectionHeader(fileWriter, Properties.Resources.SummaryFile_HeadingMeasurementData);

                    // Undefined, State and GeneralInformations entries form the state and
                    // reference section; every other data type counts as measurement data.
                    var statesAndAnalysisParameters = new[] { DataType.Undefined, DataType.State, DataType.GeneralInformations };
                    // These are deferred queries, so each one is evaluated again by both the
                    // totals row and the detail rows. The measurement query keeps the
                    // constructor's ordering, while the other one re-sorts by data type and then
                    // by name.
                    var statisticMeasurementData = DataTypeStatistics.Where(s => !statesAndAnalysisParameters.Contains(s.Value.DataType));
                    var statisticStatesAndAnalysisParameters = DataTypeStatistics.Where(s => statesAndAnalysisParameters.Contains(s.Value.DataType)).OrderBy(s => s.Value.DataType).ThenBy(s => s.Key.Name);
                    WriteSectionStatistics(fileWriter, statisticMeasurementData);
                    WriteStatistics(fileWriter, statisticMeasurementData);
                    fileWriter.Write(Environment.NewLine);

                    // State and reference data
                    WriteSectionHeader(fileWriter, Properties.Resources.SummaryFile_HeadingStateAndRefData);
                    WriteSectionStatistics(fileWriter, statisticStatesAndAnalysisParameters);
                    WriteStatistics(fileWriter, statisticStatesAndAnalysisParameters);
                    fileWriter.Write(Environment.NewLine);

                    // Configuration
                    WriteConfigurationStatistics(fileWriter);
                }
            }
            catch (Exception e)
            {
                // Any failure inside the try block is logged and swallowed, so the caller gets no
                // exception and the file may be left partly written.
                Logger.Error(e, @"Error when creating summary file.");
            }
            finally
            {
                // If no zone was set before the call, UTC stays set afterwards.
                if (previousSiteTimeZoneInfo != null)
                {
                    TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = previousSiteTimeZoneInfo;
                }
            }
        }

        private void WriteConfigurationStatistics(TextWriter fileWriter)
        {
            if (fileWriter == null)
            {
                throw new ArgumentNullException("fileWriter");
            }

            WriteSectionHeader(fileWriter, Properties.Resources.SummaryFile_HeadingConfiguration);
            // Newest activation comes first.
            foreach (var cs in Configurations.OrderByDescending(c => c.Configuration.ActivationDate))
            {
                // Name and revision are joined with a colon, for example a configuration "Main" at
                // revision 3 becomes "Main:3".
                var configurationName = $"{cs.ConfigurationName}:{cs.Configuration.Revision}";
                if (cs.IsActiveConfiguration)
                {
                    // The active configuration's name gets the localized Active word appended.
                    configurationName += @" (" + Properties.Resources.Word_Active;
                }

                // An active configuration has no deactivation date, so the not-applicable text
                // goes in the last-entry column.
                fileWriter.WriteLine(_statisticLineFormatToUse,
                    configurationName, cs.TotalCount, cs.CurrentCount, cs.Configuration.ActivationDate.GetDateTimeText(TimestampTimeZone.SiteTime),
                    cs.IsActiveConfiguration ? Properties.Resources.NotApplicable : cs.Configuration.DeactivationDate.GetDateTimeText(TimestampTimeZone.SiteTime));
            }
        }

        private void WriteSectionHeader(TextWriter fileWriter, string dataType)
        {
            if (fileWriter == null)
            {
                throw new ArgumentNullException("fileWriter");
            }

            fileWriter.Write(Environment.NewLine);
            // The section title goes in the name column of the shared column-heading row.
            fileWriter.WriteLine(_statisticLineFormatToUse, dataType, Properties.Resources.SummaryFile_HeadingTotal, Properties.Resources.SummaryFile_HeadingCount, Properties.Resources.SummaryFile_HeadingFirstEntry, Properties.Resources.SummaryFile_HeadingLastEntry);
            // The second heading row is written only when both custom headings are non-empty.
            if (!string.IsNullOrEmpty(_countHeading) && !string.IsNullOrEmpty(_totalHeading))
            {
                fileWriter.WriteLine(_statisticLineFormatToUse, string.Empty, _totalHeading, _countHeading, string.Empty, string.Empty);
            }
        }

        private void WriteSummarySection(TextWriter fileWriter)
        {
            fileWriter.WriteLine(Properties.Resources.SummaryFile_CymeDorVersion, LantariaEnvironment.Instance.InformationalVersion);
            fileWriter.WriteLine(DataManagementHelper.GetLocalComputerTimestampDescription());
            // Uses local DateTime.Now, which the site time zone switch does not affect.
            fileWriter.WriteLine(Properties.Resources.SummaryFile_CreationTime, DateTime.Now);
            if (!string.IsNullOrEmpty(OperationDescription))
            {
                fileWriter.WriteLine(OperationDescription);
            }
        }

        private void WriteSectionStatistics(TextWriter fileWriter, IEnumerable<KeyValuePair<DataRepositoryContentIdentifier, DataTypeStatistic>> statistics)
        {
            // An empty section sums to 0 for both columns.
            var totalCountOfEntriesInRepository = statistics.Sum(s => s.Value.TotalCount);
            var totalCountOfEntriesMatchingConfiguration = statistics.Sum(s => s.Value.CurrentCount);

            // Nulls are filtered out first; for an empty or all-null section, Min and Max over
            // nullable values return null, so the timestamp cells are left empty. With first
            // entries of 03:00 and 01:00, the totals row shows 01:00.
            var firstEntryTimestamp = statistics.Select(s => s.Value.FirstTimestamp).Where(t => t.HasValue).Min();
            var lastEntryTimestamp = statistics.Select(s => s.Value.LastTimestamp).Where(t => t.HasValue).Max();

            fileWriter.WriteLine(_statisticLineFormatToUse, string.Empty, totalCountOfEntriesInRepository, totalCountOfEntriesMatchingConfiguration, firstEntryTimestamp.HasValue ? firstEntryTimestamp.GetValueOrDefault().GetDateTimeText(TimestampTimeZone.SiteTime) : string.Empty, 
                lastEntryTimestamp.HasValue ? lastEntryTimestamp.GetValueOrDefault().GetDateTimeText(TimestampTimeZone.SiteTime) : string.Empty);
        }

        private void WriteStatistics(TextWriter fileWriter, IEnumerable<KeyValuePair<DataRepositoryContentIdentifier, DataTypeStatistic>> statistics)
        {
            foreach (var s in statistics)
            {
                // A missing timestamp becomes an empty cell instead of a formatted date.
                var firstTimestamp = s.Value.FirstTimestamp == null ? string.Empty : s.Value.FirstTimestamp.GetValueOrDefault().GetDateTimeText(TimestampTimeZone.SiteTime);
                var lastTimestamp = s.Value.LastTimestamp == null ? string.Empty : s.Value.LastTimestamp.GetValueOrDefault().GetDateTimeText(TimestampTimeZone.SiteTime);

                fileWriter.WriteLine(_statisticLineFormatToUse, s.Key.Name, s.Value.TotalCount, s.Value.CurrentCount, firstTimestamp, lastTimestamp);
            }
        }

        private readonly string _totalHeading;
        private readonly string _countHeading;
        /// <summary>
        /// Chosen once in the constructor and used by every row this class writes.
        /// </summary>
        private readonly string _statisticLineFormatToUse;
    }
}
