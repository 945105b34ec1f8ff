/*
 * Carries the series data identifiers for an add-data request as event data. The constructor
 * rejects a null sequence, and the property returns the stored reference as is.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   public class AddDataRequestEventArgs : EventArgs
   {
      private readonly IEnumerable<ISeriesDataIdentifier> m_dataIdentifiers;

      public IEnumerable<ISeriesDataIdentifier> DataIdentifiers
      {
         get
         {
            return m_dataIdentifiers;
         }
      }

      public AddDataRequestEventArgs(IEnumerable<ISeriesDataIdentifier> dataIdentifiers)
      {
         if (dataIdentifiers == null)
         {
            throw new ArgumentNullException(Resources.AddDataRequestEventArgs_DataIdentifiersMustNotBeNull);
         }
         // The sequence is stored without copying, so a deferred query is re-evaluated whenever a
         // handler enumerates DataIdentifiers.
         m_dataIdentifiers = dataIdentifiers;
      }
   }
}
