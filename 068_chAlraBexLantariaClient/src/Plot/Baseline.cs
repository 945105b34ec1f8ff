namespace ch.AlraBex.Lantaria.Client.Plot
{
   /// <summary>
   /// Defines which kind of baseline style should be applied.
   /// </summary>
   public enum BaselineMode
   {
      /// <summary>
      /// No baseline is applied.
      /// </summary>
      Off = 0,
      /// <summary>
      /// Baseline mode 'Overlaid' is applied.
      /// </summary>
      Overlaid,
      /// <summary>
      /// Baseline mode 'Deviation' is applied.
      /// </summary>
      Deviation,
   }

   /// <summary>
   /// This is an extension named ToString, so a plain call on the enum value still binds to
   /// Enum.ToString. Call it as BaselineModeExtension.ToString(mode) to get the localized text.
   /// </summary>
   public static class BaselineModeExtension
   {
      public static string ToString(this BaselineMode baselineMode)
      {
         switch (baselineMode)
         {
            case BaselineMode.Off:
               return Properties.Resources.BaselineMode_Off;
            case BaselineMode.Overlaid:
               return Properties.Resources.BaselineMode_Overlaid;
            case BaselineMode.Deviation:
               return Properties.Resources.BaselineMode_Deviation;
            default:
               // Values outside the three defined members, for example a casted integer, throw
               // instead of returning text.
               throw new System.NotSupportedException(string.Format("Unknown baseline mode {0}", baselineMode));
         }
      }
   }
}
