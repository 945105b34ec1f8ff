/*
 * Result of one purge step for a content identifier: the covered entry times, the bytes purged,
 * whether it ends its data type, and extra text.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Purge
{
   public interface IPurgeStatistics
   {
      DataRepositoryContentIdentifier ContentIdentifier { get; }

      DateTime? FirstEntry { get; }

      DateTime? LastEntry { get; }

      long PurgedSizeInBytes { get; }

      bool IsLastPurgeForDataType { get; }

      string AdditionalInformation { get; }
   }
}
