namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Output scaling mode
   /// </summary>
   ///
   public enum DmsXtranOutputScalingMode
   {
      /// <summary>
      /// Uses fixed Sensitivity and Offset
      /// </summary>
      SensitivityOffset,

      /// <summary>
      /// Sensitivity and Offset are calculated from minimum and maximum
      /// </summary>
      MinimumMaximum
   }
}
