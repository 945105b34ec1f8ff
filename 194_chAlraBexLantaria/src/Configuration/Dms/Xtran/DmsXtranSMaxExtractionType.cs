namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Smax extraction type
   /// </summary>
   public enum DmsXtranSMaxExtractionType
   {
      /// <summary>
      /// Triggered peak
      /// </summary>
      TriggeredPeak,

      /// <summary>
      /// True peak
      /// </summary>
      TruePeak,
   }
}
