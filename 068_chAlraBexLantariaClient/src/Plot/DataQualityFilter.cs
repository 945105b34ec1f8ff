using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   /// <summary>
   /// Defines the behavior of the good/bad filter.
   /// </summary>
   public enum DataQualityFilter
   {
      /// <summary>
      /// Show all points.
      /// </summary>
      ShowAll = 0,
      /// <summary>
      /// Only show good points.
      /// </summary>
      ShowGood,
      /// <summary>
      /// Only show bad points.
      /// </summary>
      ShowBad,
   }

   /// <summary>
   /// Turns the quality filter into localized text. The case order does not matter, since every
   /// member is matched explicitly.
   /// </summary>
   public static class DataQualityFilterExtension
   {
      public static string ToLocalizedString(this DataQualityFilter dataQualityFilter)
      {
         switch (dataQualityFilter)
         {
            case DataQualityFilter.ShowAll:
               return Resources.DataQualityFilter_ShowAll;

            case DataQualityFilter.ShowBad:
               return Resources.DataQualityFilter_ShowBad;

            case DataQualityFilter.ShowGood:
               return Resources.DataQualityFilter_ShowGood;

            default:
               // The message includes the raw value, so unsupported casted integers show up in the
               // exception.
               throw new System.NotSupportedException(string.Format("Unsupported filter {0}", dataQualityFilter));
         }
      }
   }
}
