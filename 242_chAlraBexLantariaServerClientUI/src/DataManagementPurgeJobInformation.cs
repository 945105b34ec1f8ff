/*
 * Wraps a purge job execution as UI job information, exposing its purge time range as the job's
 * start and end and reporting no additional details.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;



namespace ch.AlraBex.Lantaria.Server.Client.UI
{
   public class DataManagementPurgeJobInformation : DataManagementJobInformation
   {
      public override DataManagementJobTypeDefinition DataManagementJobType => DataManagementJobTypeDefinition.PurgeDataManagementJobTypeDefinition;
      public override DateTime JobRangeFromDateTime { get; }
      public override DateTime JobRangeToDateTime { get; }

      /// <summary>
      /// Get-only and initialized to an empty string, so this is never null.
      /// </summary>
      public override string JobAdditionalInformations { get; } = string.Empty;



      public DataManagementPurgeJobInformation( IDataManagementPurgeJobExecution dataManagementPurgeJobExecution ) :
         base( dataManagementPurgeJobExecution )
      {
         // Min and Max are copied once at construction, so later changes to the execution's range
         // are not reflected here.
         JobRangeFromDateTime = dataManagementPurgeJobExecution.PurgeTimeRange.Min;
         JobRangeToDateTime = dataManagementPurgeJobExecution.PurgeTimeRange.Max;
      }


   }
}
