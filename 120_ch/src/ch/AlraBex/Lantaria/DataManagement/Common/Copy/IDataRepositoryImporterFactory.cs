/*
 * Creates an importer of packages of type T for a repository, copy options and a temporary folder.
 */
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface IDataRepositoryImporterFactory
   {
      IDataRepositoryImporter<T> CreateImporter<T>( IDataRepository dataRepository, CopyDataManagementJobOptions dataCopyOptions, string tempFolder ) where T : ITransferablePackage;
   }
}
