using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// This class is used in order to check if data series could be added into the
   /// <see cref="SeriesDocumentModel"/>.
   /// </summary>
   public class AddingDataToExternalDocumentRequestedEventArgs : EventArgs
   {
      /// <summary>
      /// Data types the source document wants to add. Handlers read them to decide what they
      /// accept.
      /// </summary>
      public IEnumerable<DataType> DataTypes { get; private set; }

      /// <summary>
      /// Publicly settable so that handlers can report which request types the target accepts.
      /// </summary>
      public IEnumerable<AddDataToExternalDocumentRequestType> AllowedRequestTypes { get; set; }

      /// <summary>
      /// The document the data would come from.
      /// </summary>
      public SeriesDocumentModel SourceSeriesDocumentModel { get; private set; }

      public AddingDataToExternalDocumentRequestedEventArgs(IEnumerable<DataType> dataTypes, SeriesDocumentModel sourceSeriesDocumentModel)
      {
         DataTypes = dataTypes;
         SourceSeriesDocumentModel = sourceSeriesDocumentModel;
      }
   }
}
