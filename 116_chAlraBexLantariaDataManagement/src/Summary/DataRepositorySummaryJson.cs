using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.TimeDisplay;
using Newtonsoft.Json;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    /// <summary>
    /// Summary file generator in the json format.
    /// </summary>
    public class DataRepositorySummaryJson : DataRepositorySummaryBase
    {
        /// <summary>
        /// Constructs the file generator object with the configuration info structured in a <see cref="JsonSummaryFile"/> object.
        /// </summary>
        /// <param name="operationDescription">The type of operation.</param>
        /// <param name="dataTypes">The list of data types.</param>
        /// <param name="shouldIncludeTotals">Indicates if the file should contain the Total column information.</param>
        public DataRepositorySummaryJson(string operationDescription, IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> dataTypes, bool shouldIncludeTotals)
        {
            // Non-Event types come first, then Event types, each group sorted by name. This
            // matches the flat-file ordering so both outputs list types alike.
            foreach (var item in dataTypes.OrderBy(t => t.Item2.Equals(DataType.Event)).ThenBy(t => t.Item1.Name))
            {
                DataTypeStatistics.Add(item.Item1, new DataTypeStatistic(item.Item2, 0, 0, null, null));
            }

            _shouldIncludeTotals = shouldIncludeTotals;
            OperationDescription = operationDescription;
        }

        /// <summary>
        /// Passed to each JSON section and row to decide whether the total column is emitted.
        /// </summary>
        private readonly bool _shouldIncludeTotals;

        /// <inheritdoc />
        public override void WriteSummaryToFile(string filename, bool appendToFileIfFileExists = false)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }

            if (!appendToFileIfFileExists)
            {
                // With appending requested, File.CreateText below still overwrites, so the JSON
                // document always replaces the file's contents.
                FileEx.SafeDelete(filename);
            }

            // Process-wide switch to UTC so every formatted timestamp in the JSON is in UTC; the
            // previous zone is restored after.
            var previousSiteTimeZoneInfo = TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo;
            TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = TimeZoneInfo.Utc;

            // Failures are logged, not rethrown, so the calling operation continues.
            try
            {
                JsonSummaryFileInformation jsonSummaryFileInformation = new JsonSummaryFileInformation(OperationDescription, IncrementalCopy);
                var listOfConfigurations = GetConfigurationStatistics();

                // Same split as the flat file: these three types form the state and reference
                // section, and everything else is measurement data.
                var statesAndAnalysisParameters = new[] { DataType.Undefined, DataType.State, DataType.GeneralInformations };
                var statisticMeasurementData = DataTypeStatistics.Where(s => !statesAndAnalysisParameters.Contains(s.Value.DataType));
                var jsonStatisticMeasurementData = new JsonStatisticsSection(statisticMeasurementData, _shouldIncludeTotals);
                SetSectionStatistics(jsonStatisticMeasurementData, statisticMeasurementData);

                // Grouped by data type, then by name within each type.
                var statisticStatesAndAnalysisParameters = DataTypeStatistics.Where(s => statesAndAnalysisParameters.Contains(s.Value.DataType)).OrderBy(s => s.Value.DataType).ThenBy(s => s.Key.Name);
                var jsonStatisticStatesAndRefData = new JsonStatisticsSection(statisticStatesAndAnalysisParameters, _shouldIncludeTotals);
                SetSectionStatistics(jsonStatisticStatesAndRefData, statisticStatesAndAnalysisParameters);

                var summaryFileGenerator = new JsonSummaryFile(jsonSummaryFileInformation, jsonStatisticMeasurementData, jsonStatisticStatesAndRefData, listOfConfigurations);

                using (StreamWriter file = File.CreateText(filename))
                {
                    var serializer = new JsonSerializer();
                    serializer.Serialize(file, summaryFileGenerator);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error when creating JSON summary file.");
            }
            finally
            {
                if (previousSiteTimeZoneInfo != null)
                {
                    TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = previousSiteTimeZoneInfo;
                }
            }
        }

        /// <inheritdoc />
        public override void SetIncrementalCopyInformation(string incrementalInformation)
        {
            IncrementalCopy = incrementalInformation;
        }

        /// <summary>
        /// Creates all the configuration statistics that were performed for each configuration.
        /// </summary>
        /// <returns>The list of configuration statistics from all the configurations found.</returns>
        private List<JsonConfigurationStatisticObject> GetConfigurationStatistics()
        {
            var listOfConfigurationStatistics = new List<JsonConfigurationStatisticObject>();

            // Newest activation first, the same order as the flat-file configuration section.
            foreach (var cs in Configurations.OrderByDescending(c => c.Configuration.ActivationDate))
            {
                listOfConfigurationStatistics.Add(new JsonConfigurationStatisticObject(cs));
            }

            return listOfConfigurationStatistics;
        }

        /// <summary>
        /// Adds in a <see cref="JsonStatisticsSection"/>, the list of statistics for the provided data type.
        /// </summary>
        /// <param name="jsonStatisticsSection">The statistics section (measurement data, or state and ref data,...) that will be used for the output file.</param>
        /// <param name="statistics">The details of the statistic instances.</param>
        private void SetSectionStatistics(JsonStatisticsSection jsonStatisticsSection, IEnumerable<KeyValuePair<DataRepositoryContentIdentifier, DataTypeStatistic>> statistics)
        {
            foreach (var s in statistics)
            {
                var firstTimestamp = s.Value.FirstTimestamp == null ? string.Empty : s.Value.FirstTimestamp.GetValueOrDefault().GetDateTimeText(TimestampTimeZone.SiteTime);
                var lastTimestamp = s.Value.LastTimestamp == null ? string.Empty : s.Value.LastTimestamp.GetValueOrDefault().GetDateTimeText(TimestampTimeZone.SiteTime);

                // The collected TotalCount is passed here, the same as in the flat file.
                jsonStatisticsSection.Statistics.Add(new JsonStatisticObject(s.Key.Name, s.Value.TotalCount, s.Value.CurrentCount, firstTimestamp, lastTimestamp, _shouldIncludeTotals));
            }
        }
    }
}
