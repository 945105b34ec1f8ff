/*
 * Creates a purger for a repository from the given purge options.
 */
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Purge
{
   public interface IDataRepositoryPurgerFactory
   {
      IDataRepositoryPurger CreateDataRepositoryPurger( IDataRepository dataRepository, PurgeDataManagementJobOptions purgeOptions );
   }
}
