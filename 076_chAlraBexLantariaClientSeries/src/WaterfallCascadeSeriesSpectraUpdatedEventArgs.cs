using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series {
   /// <summary>
   /// Event arguments for the WaterfallCascadeSeries.SpectraUpdated event.
   /// </summary>
   public class WaterfallCascadeSeriesSpectraUpdatedEventArgs : System.EventArgs {
      /// <summary>
      /// The sequence is stored as given, not copied, so a lazy or mutable source is enumerated
      /// again on each read and reflects later changes made by the caller.
      /// </summary>
      readonly IEnumerable<int> m_indexes;

      /// <summary>
      /// <para>Gets the indexes corresponding to the new 2D-mapping between all integer indexes (0..numValues - 1) and the internal data 
      /// container of the series.</para>
      /// <para>Updated index at position index corresponds to old index m_indexes[index]</para>
      /// </summary>
      public IEnumerable<int> Indexes => m_indexes;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="indexes">The indexes in the 2D-mapping used before the values were updated.</param>
      public WaterfallCascadeSeriesSpectraUpdatedEventArgs(IEnumerable<int> indexes) => m_indexes = indexes;
   }
}
