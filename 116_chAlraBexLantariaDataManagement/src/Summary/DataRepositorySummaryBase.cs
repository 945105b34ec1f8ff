/*
 * Base class for repository summaries that collects configuration revisions and per-content data
 * statistics. Derived classes write the collected data to a file. Configurations are kept in a
 * list keyed by revision, and data statistics sit in a dictionary keyed by content identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Summary
{
    public abstract class DataRepositorySummaryBase : IDataRepositorySummary
    {
        protected static readonly Logger Logger = LoggerProvider.GetLogger(nameof(DataRepositorySummaryFlatFile));

        #region Fields

        protected string OperationDescription;

        protected string IncrementalCopy;
        /// <summary>
        /// Holds at most one entry per revision as long as entries are added only through the two
        /// AddConfiguration methods.
        /// </summary>
        protected readonly List<ConfigurationStatistic> Configurations = new List<ConfigurationStatistic>();
        protected readonly Dictionary<DataRepositoryContentIdentifier, DataTypeStatistic> DataTypeStatistics = new Dictionary<DataRepositoryContentIdentifier, DataTypeStatistic>();

        #endregion

        #region Methods

        public abstract void WriteSummaryToFile(string filename, bool appendToFileIfFileExists = false);
        public abstract void SetIncrementalCopyInformation(string info);

        /// <summary>
        /// First add wins: a revision already present is left unchanged, and new entries get total
        /// and current counts of 1.
        /// </summary>
        public void AddConfiguration(LantariaConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            if (!Configurations.Any(c =>
                                        c.Configuration.Revision.Equals(configuration.Revision)))
            {
                Configurations.Add(new ConfigurationStatistic(configuration, 1, 1));
            }
        }

        /// <summary>
        /// Last add wins: an existing entry with the same revision is removed and the new one is
        /// appended at the end of the list.
        /// </summary>
        public void AddConfiguration(LantariaConfiguration configuration, int totalCount, int currentCount)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            ConfigurationStatistic configurationStatistic = Configurations.SingleOrDefault(c =>
                                                                                               c.Configuration.Revision.Equals(configuration.Revision));
            if (configurationStatistic != null)
            {
                Configurations.Remove(configurationStatistic);
            }

            Configurations.Add(new ConfigurationStatistic(configuration, totalCount, currentCount));
        }

        /// <summary>
        /// Only updates identifiers already in DataTypeStatistics; statistics for an unknown
        /// identifier are silently ignored.
        /// </summary>
        public void AddStatistic(DataRepositoryContentIdentifier identifier, long totalCount, long currentCount, DateTime? firstTimestamp, DateTime? lastTimestamp)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException(nameof(identifier));
            }
            if (DataTypeStatistics.ContainsKey(identifier))
            {
                // Current counts add up across calls, for example 5 then 3 gives 8, while the
                // total count is replaced by the latest value.
                DataTypeStatistics[identifier].CurrentCount += currentCount;
                DataTypeStatistics[identifier].TotalCount = totalCount;

                // Keeps the earliest first timestamp. A stored null is replaced by any incoming
                // value, but an incoming null never replaces a stored value because the lifted
                // comparison with null is false.
                if ((DataTypeStatistics[identifier].FirstTimestamp == null) || (DataTypeStatistics[identifier].FirstTimestamp > firstTimestamp))
                {
                    DataTypeStatistics[identifier].FirstTimestamp = firstTimestamp;
                }

                // Keeps the latest last timestamp, with the same null handling as the first
                // timestamp.
                if ((DataTypeStatistics[identifier].LastTimestamp == null) || (DataTypeStatistics[identifier].LastTimestamp < lastTimestamp))
                {
                    DataTypeStatistics[identifier].LastTimestamp = lastTimestamp;
                }
            }
        }
        #endregion
    }
}
