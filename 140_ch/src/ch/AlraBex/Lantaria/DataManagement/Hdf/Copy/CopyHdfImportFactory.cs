#region Using Directives

using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Copy
{
    /// <summary>
    /// The factory gathering instances of classes which implements the <see cref="IHdImporter"/> interface manipulating HDF meas. datarepositories.
    /// </summary>
    public class CopyHdfImportFactory
    {
        /// <summary>
        /// Registers this instance.
        /// </summary>
        public static void Register()
        {
            // Ties the importer list to the HDF repository type, so the HD importer factory builds
            // these importers only for HDF repositories.
            HdImporterFactory.Instance.RegisterImporterFactory(
                HdfDataRepositoryIdentifier.DataRepositoryType,
                CreateHdImporters
            );
        }

        /// <summary>
        /// Creates the HD importers.
        /// </summary>
        /// <param name="dataRepository">The HD data repository.</param>
        /// <param name="dataCopyOptions">The data copy options.</param>
        /// <param name="tempFolders">The complete target path of the data copy operation.</param>
        /// <returns>The importers of the meas. data.</returns>
        private static IList<IHdImporter> CreateHdImporters(
            IHdDataRepository   dataRepository,
            CopyDataManagementJobOptions dataCopyOptions,
            string              tempFolders)
        {
            #region Preconditions

            #endregion

            // The list order is the import order and is significant; the HDF data importer runs
            // first, before states, events, general info, files and analysis parameters.
            return new List<IHdImporter>
            {
                // Order is significant.

                // HDF Specifics
                new HdfDataImporter((HdfDataRepository)dataRepository),

                // Configuration order
                new HdStateImporter(dataRepository, dataCopyOptions),

                new HdEventImporter(dataRepository),

                new HdGeneralInfoImporter(dataRepository, dataCopyOptions),

                // Files
                new HdFileImporter(dataRepository),

                // Analysis Parameters
                new HdAnalysisParameterImporter(dataRepository),
            };
        }


    }
}
