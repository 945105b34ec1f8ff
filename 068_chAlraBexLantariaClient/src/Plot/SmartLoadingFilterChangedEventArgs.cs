using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Event arguments for the SmartLoadingFilterChanged event of the <see cref="SeriesDocumentModel"/> class.
   /// </summary>
   public class SmartLoadingFilterChangedEventArgs : EventArgs
   {
      /// <summary>
      /// The smart loader for which the filter has changed
      /// </summary>
      public SmartLoader SmartLoader { get; }

      /// <summary>
      /// The new global constraints
      /// </summary>
      public IEnumerable<IDataFilterConstraint> GlobalConstraints { get; }

      /// <summary>
      /// The new local constraints (keyed by data entity ID)
      /// </summary>
      public IDictionary<Guid, ICollection<IDataFilterConstraint>> DataEntityConstraints { get; }

      /// <summary>
      /// All three arguments are required, and empty collections are allowed. The collections are
      /// kept by reference, so later changes to them are visible to handlers.
      /// </summary>
      public SmartLoadingFilterChangedEventArgs(SmartLoader smartLoader, IEnumerable<IDataFilterConstraint> globalConstraints, IDictionary<Guid, ICollection<IDataFilterConstraint>> dataEntityConstraints)
      {
         if (smartLoader == null)
         {
            throw new ArgumentNullException(nameof(smartLoader));
         }
         if (globalConstraints == null)
         {
            throw new ArgumentNullException(nameof(globalConstraints));
         }
         if (dataEntityConstraints == null)
         {
            throw new ArgumentNullException(nameof(dataEntityConstraints));
         }
         SmartLoader = smartLoader;
         GlobalConstraints = globalConstraints;
         DataEntityConstraints = dataEntityConstraints;
      }
   }
}
