/*
 * Event data for removed series; a null sequence throws, and any other sequence is stored without
 * copying.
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
   /// Arguments for a <see cref="SeriesDocumentModel.SeriesRemoved"/> event.
   /// </summary>
   public class SeriesRemovedEventArgs : EventArgs
   {
      private readonly IEnumerable<ISeries> m_series;

      public ISeries[] Series
      {
         get
         {
            // A fresh array is built from the stored sequence on every read, so changing a
            // returned array does not affect later reads or other handlers.
            return m_series.ToArray();
         }
      }

      public SeriesRemovedEventArgs(IEnumerable<ISeries> series)
      {
         if (series == null)
         {
            throw new ArgumentNullException(Resources.SeriesRemovedEventArgs_SeriesMustNotBeNull);
         }
         m_series = series;
      }
   }
}
