/*
 * Summary for one content identifier: optional first and last entry times, a total item count and
 * a count of items.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Statistics
{
   public interface ISummaryStatistics
   {
      DataRepositoryContentIdentifier ContentIdentifier { get; }

      DateTime? FirstEntry { get; }

      DateTime? LastEntry { get; }

      int TotalItems { get; }

      int CountItems { get; }
   }
}
