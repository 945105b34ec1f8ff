/*
 * Options shared by data-management jobs: the execution time, settable source options and
 * summaries of the option groups.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   public interface IDataManagementJobOptions
   {
      DateTime ExecutionTime { get; }

      DataRepositorySourceOptions SourceOptions { get; set; }

      IEnumerable<OptionGroupSummary> GetOptionGroupSummaries( );
   }
}
