/*
 * Contract for the purge operation: it lists purgeable repositories, creates a background purge
 * worker from options (optionally for one repository), and creates the purger for a repository.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Purge
{
   public interface IPurgeOperations
   {
      string DataManagementOperationName { get; }

      IDataManagementPurgeJobWorker CreateDataRepositoryPurgeBackgroundWorker( PurgeDataManagementJobOptions purgeOptions, IDataRepository repository = null );

      IDataRepositoryPurger GetDataRepositoryPurger( IDataRepository repository, PurgeDataManagementJobOptions purgeOptions );

      IEnumerable<IDataRepositoryIdentifier> GetPurgeableDataRepositoryIdentifiers( );
   }
}
