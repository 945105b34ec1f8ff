/*
 * Contract for the copy operation: it lists copyable repositories, creates a background worker for
 * a copy job, and hands out exporters and importers. Exporters read packages from a repository
 * over a time range and importers write packages into a repository, and both use a temporary
 * folder.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.FileRollManagement;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface ICopyOperations
   {
      string DataManagementOperationName { get; }

      /// <summary>
      /// If left out, the optional arguments mean a single execution numbered 0, no header lines
      /// and no explicit source repository.
      /// </summary>
      IDataManagementCopyJobWorker CreateDataRepositoryCopyBackgroundWorker( CopyDataManagementJobOptions copyOptions, IFileRollManager fileRollManager, int jobExecutionOccurenceNumber = 0, int totalNumberOfExecution = 1, IEnumerable<string> headerLines = null, IDataRepository sourceDataRepository = null );

      IEnumerable<IDataRepositoryIdentifier> GetCopyableDataRepositoryIdentifiers( );

      IDataRepositoryExporter<T> GetDataRepositoryExporter<T>( IDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, TimeRange copyTimeRange, string tempFolder ) where T : ITransferablePackage;

      IDataRepositoryImporter<T> GetDataRepositoryImporter<T>( IDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, string tempFolder ) where T : ITransferablePackage;
   }
}
