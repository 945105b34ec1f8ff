#region Using Directives

using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.DurationCounters;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Copy
{
    /// <summary>
    /// The factory gathering instances of classes which implements the <see cref="IHdExporter"/> interface manipulating HDF meas. datarepositories.
    /// </summary>
    public class CopyHdfExportFactory
    {
        /// <summary>
        /// Registers this instance.
        /// </summary>
        public static void Register()
        {
            // Ties the exporter list to the HDF repository type, so the HD exporter factory builds
            // these exporters only for HDF repositories.
            HdExporterFactory.Instance.RegisterExporterFactory(
                HdfDataRepositoryIdentifier.DataRepositoryType,
                CreateHdExporters
            );
        }

        /// <summary>
        /// Creates the HD exporters.
        /// </summary>
        /// <param name="hdDataRepository">The HD data repository.</param>
        /// <param name="dataCopyOptions">The data copy options.</param>
        /// <param name="copyTimeRange">The time range of the data to copy.</param>
        /// <param name="tempFolders">The complete target path of the data copy operation.</param>
        /// <returns>An destination object for meas. data.</returns>
        private static IList<IHdExporter> CreateHdExporters(
            IHdDataRepository                hdDataRepository,
            CopyDataManagementJobOptions dataCopyOptions,
            TimeRange            copyTimeRange,
            string                           tempFolders)
        {
            #region Preconditions

            #endregion

            // The list order is the export order, so inserting or moving an exporter changes which
            // content is written first. Data, events and states are limited by copyTimeRange;
            // general info and analysis parameters take only the repository, so they are exported
            // whole. The direct data, access rights and server configuration files and the
            // duration counter folder are exported through tempFolders, each tied to its content
            // identifier and file identifier. The duration counters use a folder exporter, not a
            // file exporter.
            return new List<IHdExporter>
            {
                // Order is significant.  First to last.

                // Configuration order
                new HdDataExporter(hdDataRepository, dataCopyOptions, copyTimeRange),

                new HdEventExporter(hdDataRepository, dataCopyOptions, copyTimeRange),

                new HdStateExporter(hdDataRepository, dataCopyOptions, copyTimeRange),

                new HdGeneralInfoExporter(hdDataRepository),

                new HdAnalysisParameterExporter(hdDataRepository),

                new GenericFileExporter(hdDataRepository,
                    dataCopyOptions,
                    tempFolders,
                    StandardDataRepositoryContentIdentifierProvider.DirectDataDataRepositoryContentIdentifier,
                    FileIdentifier.DIRECTDATA_FILE),

                new GenericFileExporter(hdDataRepository,
                    dataCopyOptions,
                    tempFolders,
                    StandardDataRepositoryContentIdentifierProvider.ServerAccessRightsDataRepositoryContentIdentifier,
                    FileIdentifier.ACCESSRIGHTS_FILE),

                new GenericFileExporter(hdDataRepository,
                    dataCopyOptions,
                    tempFolders,
                    StandardDataRepositoryContentIdentifierProvider.ServerConfigurationDataRepositoryContentIdentifier,
                    FileIdentifier.SERVERCONFIGURATION_FILE),

                new GenericFolderExporter(hdDataRepository,
                    dataCopyOptions,
                    tempFolders,
                    DurationCountersDataRepositoryContentIdentifierProvider.DurationCountersCurrentStatusDataRepositoryContentIdentifier,
                    FileIdentifier.DURATIONCOUNTER_FILE)
            };
        }

    }
}
