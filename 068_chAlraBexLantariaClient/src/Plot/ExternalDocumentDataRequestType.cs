using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   /// <summary>
   /// Type of the request when user wants to add series from one chart document into another chart document.
   /// </summary>
   public enum AddDataToExternalDocumentRequestType
   {
      /// <summary>
      /// Common series add request.
      /// </summary>
      Normal,
      /// <summary>
      /// Special request type for seismica documents.
      /// </summary>
      Seismica,
      AddDataToNewDocument = 2,
      AddNewData = 3,
      ReplaceAllData = 4
   }

   /// <summary>
   /// Turns the request type into localized text for display.
   /// </summary>
   public static class AddDataToExternalDocumentRequestTypeExtension
   {
      public static string ToLocalizedString(this AddDataToExternalDocumentRequestType addDataToExternalDocumentRequestType)
      {
         switch (addDataToExternalDocumentRequestType)
         {
            case AddDataToExternalDocumentRequestType.Normal:
               return Resources.AddDataToExternalDocumentRequestType_Normal;
            case AddDataToExternalDocumentRequestType.Seismica:
               return Resources.AddDataToExternalDocumentRequestType_Seismica;
            default:
               // Values that are not defined throw instead of falling back to a name.
               throw new System.NotSupportedException();
         }
      }
   }
}
