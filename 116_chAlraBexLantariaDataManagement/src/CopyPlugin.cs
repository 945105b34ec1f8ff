/*
 * Bundles one exporter factory and one importer factory into a single read-only object. The
 * constructor takes the exporter first, though the properties list the importer first, and neither
 * argument is checked for null.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class CopyPlugin
    {
        public IDataRepositoryImporterFactory ImporterFactory { get; }
        public IDataRepositoryExporterFactory ExporterFactory { get; }

        public CopyPlugin(IDataRepositoryExporterFactory exporterFactory, IDataRepositoryImporterFactory importerFactory)
        {
            ImporterFactory = importerFactory;
            ExporterFactory = exporterFactory;
        }
    }
}
