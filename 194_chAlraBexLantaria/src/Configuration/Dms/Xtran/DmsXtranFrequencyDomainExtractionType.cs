namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Frequency domain extraction value type
   /// </summary>
   public enum DmsXtranFrequencyDomainExtractionType
   {
      /// <summary>
      /// Band energy
      /// </summary>
      BandEnergy,

      /// <summary>
      /// Band peak
      /// </summary>
      BandPeak,

      /// <summary>
      /// X not 1
      /// </summary>
      Not1X,

      /// <summary>
      /// Harmonics
      /// </summary>
      Harmonics,

      /// <summary>
      /// SubHarmonics
      /// </summary>
      SubHarmonics,

      PeakHold
   }
}
