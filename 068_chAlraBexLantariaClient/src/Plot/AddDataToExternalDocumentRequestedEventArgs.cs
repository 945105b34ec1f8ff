using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// This class is used in order to define which data should be added into a
   /// <see cref="SeriesDocumentModel"/> according to
   /// <see cref="SeriesDocumentModel.AddDataToExternalDocumentRequested"/>.
   /// </summary>
   public class AddDataToExternalDocumentRequestedEventArgs: EventArgs
   {
      /// <summary>
      /// Each data type maps to the ids to add. It is stored as passed, including null.
      /// </summary>
      public Dictionary<DataType, IEnumerable<Guid>> DataIdentifierByDataType { get; private set; }

      /// <summary>
      /// Lets the receiving document choose between the normal and the Seismica add behavior.
      /// </summary>
      public AddDataToExternalDocumentRequestType RequestType { get; private set; }

      public AddDataToExternalDocumentRequestedEventArgs(
         Dictionary<DataType, IEnumerable<Guid>> dataIdentifierByDataType,
         AddDataToExternalDocumentRequestType requestType)
      {
         DataIdentifierByDataType = dataIdentifierByDataType;
         RequestType = requestType;
      }
   }
}
