/*
 * Routes HD transferable packages to importers from the HD importer factory and lists the
 * repository contents that can be imported. The constructor validates its arguments and builds the
 * importer list once. TryImport hands each package to the first importer whose CanImport accepts
 * it. Dispose releases the importers and drops the list, so TryImport must not be called
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public class HdDataRepositoryHdImporter : IDataRepositoryImporter<HdTransferablePackage>, IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("HdDataRepository.Copy.Copier");

        private const int MAX_INPUT_STREAM_SIZE = 1024;

        private readonly IHdDataRepository m_dataRepository;
        private IList<IHdImporter> m_importers;
        
        public List<LantariaConfiguration> CurrentConfigurations { get; set; }

        /// <summary>
        /// Fixed at 1024 for every instance.
        /// </summary>
        public int MaxInputStreamSize { get => MAX_INPUT_STREAM_SIZE; }

        public HdDataRepositoryHdImporter(IHdDataRepository dataRepository, CopyDataManagementJobOptions copyOptions, string tempFolder)
        {
            // Options and temp folder are checked before the repository; a whitespace-only temp
            // folder counts as missing.
            if (copyOptions == null)
            {
                throw new ArgumentNullException(nameof(copyOptions));
            }
            if (string.IsNullOrWhiteSpace(tempFolder))
            {
                throw new ArgumentNullException(nameof(tempFolder));
            }
            m_dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
            m_importers = HdImporterFactory.Instance.GetImporters(dataRepository, copyOptions, tempFolder);
        }
        public bool TryImport(HdTransferablePackage package, IEnumerable<IDataReductionDescriptor> dataReductionDescriptors, out long countImported, out long count, out bool requireFlagging)
        {
            // List order decides ties: only the first accepting importer runs. With no match, all
            // outputs are zero or false and the package counts as not imported.
            var importer = m_importers.FirstOrDefault(i => i.CanImport(package));
            if (importer != null)
            {
                importer.Import(package, out countImported, out count, out requireFlagging);
                return true;
            }
            countImported = 0;
            count = 0;
            requireFlagging = false;
            return false;
        }

        public void Flush()
        {
        }

        /// <summary>
        /// Yields data files with their own type, one general-information entry typed Undefined,
        /// events files as Event, states files as State and analysis parameter files as Undefined,
        /// in that order. LINQ defers the work, so the definitions are read when the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToImport()
        {
            return m_dataRepository.DataAccess.DataFilesDefinitions
                .Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, d.DataType))
                .Concat(new[] { new Tuple<DataRepositoryContentIdentifier, DataType>(StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier, DataType.Undefined) })
                .Concat(m_dataRepository.EventsAccess.EventsFileDefinitions
                .Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Event))
                .Concat(m_dataRepository.StatesAccess.StatesFileDefinitions
                .Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.State))
                .Concat(m_dataRepository.AnalysisParametersAccess.AnalysisParametersFileDefinitions
                .Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Undefined)))));
        }

        public void Dispose()
        {
            // A failing importer is logged and skipped, so the rest are still disposed.
            foreach (var i in m_importers)
            {
                try
                {
                    i.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to dispose IHdImporter {0}", Array.Empty<object>());
                }
            }
            m_importers = null;
        }
    }
}
