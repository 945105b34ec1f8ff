/*
 * Reads summary statistics for a repository, can generate advanced statistics, and lists the
 * content identifiers and data types it queries.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Statistics
{
   public interface IDataRepositoryStatisticsReader
   {
      int DataTypesToQuery { get; }

      ISummaryStatistics ReadStatistics( );

      void GenerateAdvancedStatistics( );

      IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToQuery( );
   }
}
