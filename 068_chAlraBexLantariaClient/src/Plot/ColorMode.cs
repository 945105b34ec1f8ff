using ch.AlraBex.Lantaria.Client.Plot.Properties;

namespace ch.AlraBex.Lantaria.Client.Plot
{
   using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
   public enum ColorMode
   {
      /// <summary>
      /// <para>(was: <see cref="SeriesDataColorMode.AlarmLevel"/>)</para>
      ///
      /// Change the color of the series' data (points) with respect to the level. All data points are
      /// colored with the color defined in the series for the particular level.
      /// </summary>
      AlarmLevel,

      /// <summary>
      /// <para>
      /// (was: <see cref="SeriesDataColorMode.Series"/>)
      /// </para>
      ///
      /// All data of a series are colored with the same color.
      /// </summary>
      Series,

      /// <summary>
      /// <para>(was: <see cref="SeriesDataColorMode.Custom"/>)</para>
      ///
      /// All data of a series are colored with the same color. The color is defined by the
      /// user with the picker assigned to the series in the DataSets table.
      /// </summary>
      Custom
   }

   /// <summary>
   /// Maps each color mode to its localized resource text for display.
   /// </summary>
   public static class ColorModeExtension
   {
      public static string ToLocalizedString(this ColorMode mode)
      {
         switch (mode)
         {
            case ColorMode.AlarmLevel:
               return Resources.ColorMode_AlarmLevel;

            case ColorMode.Series:
               return Resources.ColorMode_Series;

            case ColorMode.Custom:
               return Resources.ColorMode_Custom;

            default:
               // A value that is not defined, or a member added later without a case here, throws
               // NotSupportedException.
               throw new System.NotSupportedException();
         }
      }
   }
}
