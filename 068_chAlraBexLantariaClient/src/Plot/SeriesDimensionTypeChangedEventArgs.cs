using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Event args used for <see cref="SeriesDocumentModel.DimensionChanged"/>.
   /// </summary>
   public class SeriesDimensionTypeChangedEventArgs : EventArgs
   {
      /// <summary>
      /// Id of axis where the dimension changed.
      /// </summary>
      public AxisId AxisId { get; private set; }

      /// <summary>
      /// Identifies which axis changed dimension. Handlers look up the new dimension themselves.
      /// </summary>
      public SeriesDimensionTypeChangedEventArgs(AxisId axisId)
      {
         AxisId = axisId;
      }
   }
}
