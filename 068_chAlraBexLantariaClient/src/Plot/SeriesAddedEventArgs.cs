/*
 * Event data for added series; null input is rejected, and the sequence is kept as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   /// <summary>
   /// Arguments for a <see cref="SeriesDocumentModel.SeriesAdded"/> event.
   /// </summary>
   public class SeriesAddedEventArgs : EventArgs
   {
      private readonly IEnumerable<ISeries> m_series;

      public ISeries[] Series
      {
         get
         {
            // Each read enumerates the stored sequence again, so callers get separate arrays and a
            // deferred query reflects its source at read time.
            return m_series.ToArray();
         }
      }

      public SeriesAddedEventArgs(IEnumerable<ISeries> series)
      {
         if (series == null)
         {
            throw new ArgumentNullException(Resources.SeriesAddedEventArgs_SeriesMustNotBeNull);
         }
         m_series = series;
      }
   }
}
