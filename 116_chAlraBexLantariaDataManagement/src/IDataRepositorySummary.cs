/*
 * Declares a repository summary that collects statistics per content identifier, configurations
 * and incremental copy information, then writes them to a file that can be appended to if it
 * already exists.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;


namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface IDataRepositorySummary
    {
    #region " methods "
        void WriteSummaryToFile(string filename, bool appendToFileIfFileExists);
        void AddStatistic(DataRepositoryContentIdentifier identifier, long totalCount, long currentCount, DateTime? firstTimestamp, DateTime? lastTimestamp);

        void AddConfiguration(LantariaConfiguration configuration);

        /// <summary>
        /// This overload also carries total and current counts for the configuration.
        /// </summary>
        void AddConfiguration(LantariaConfiguration configuration, int totalCount, int currentCount);

        void SetIncrementalCopyInformation(string info);
        
        #endregion
    }


}
