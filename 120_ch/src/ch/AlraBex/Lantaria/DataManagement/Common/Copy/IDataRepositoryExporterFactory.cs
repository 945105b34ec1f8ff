/*
 * Creates an exporter of packages of type T for a repository, copy options, a time range and a
 * temporary folder.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface IDataRepositoryExporterFactory
   {
      IDataRepositoryExporter<T> CreateExporter<T>( IDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange, string tempFolder ) where T : ITransferablePackage;
   }
}
