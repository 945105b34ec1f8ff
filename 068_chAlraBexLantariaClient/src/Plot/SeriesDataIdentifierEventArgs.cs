using System;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Carries one series identifier together with the data type to display it as. No values are
   /// validated.
   /// </summary>
   public class SeriesDataIdentifierEventArgs : EventArgs
   {
      /// <summary>
      /// The series data identifier to include
      /// </summary>
      public ISeriesDataIdentifier DataIdentifier { get; private set; }

      /// <summary>
      /// The display data type
      /// </summary>
      public DataType DataType { get; private set; }

      public SeriesDataIdentifierEventArgs(ISeriesDataIdentifier dataIdentifier, DataType dataType)
      {
         DataIdentifier = dataIdentifier;
         DataType = dataType;
      }
   }
}
