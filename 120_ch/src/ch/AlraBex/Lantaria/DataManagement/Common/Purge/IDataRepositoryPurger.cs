/*
 * Purges repository data. PurgeData returns statistics for one step and signals completion through
 * its out flag, and unused configurations are purged by a separate call.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Purge
{
   public interface IDataRepositoryPurger
   {
      int DataTypesToPurgeCount { get; }

      IPurgeStatistics PurgeData( out bool finished );

      void PurgeUnusedConfigurations( out IEnumerable<LantariaConfiguration> purgedConfigurations );

      IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge( );
   }
}
