using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   public enum CurveFormat
   {
      /// <summary>
      /// Use the default format (e.g. points are enabled)
      /// </summary>
      Default,

      /// <summary>
      /// Only points are shown
      /// </summary>
      OnlyPoints,

      /// <summary>
      /// Only lines are shown
      /// </summary>
      OnlyLines,

      /// <summary>
      /// Connecting lines and points are shown
      /// </summary>
      PointsAndLines,
   }

   /// <summary>
   /// Maps each curve format to its localized resource text.
   /// </summary>
   public static class CurveFormatExtension
   {
      public static string ToLocalizedString(this CurveFormat curveFormat)
      {
         switch (curveFormat)
         {
            case CurveFormat.Default:
               return Resources.CurveFormat_Default;

            case CurveFormat.OnlyPoints:
               return Resources.CurveFormat_OnlyPoints;

            case CurveFormat.OnlyLines:
               return Resources.CurveFormat_OnlyLines;

            case CurveFormat.PointsAndLines:
               return Resources.CurveFormat_PointsAndLines;

            default:
               // Every new CurveFormat member needs a case here, or its display throws.
               throw new System.NotSupportedException();
         }
      }
   }
}
