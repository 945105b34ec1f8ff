namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Time domain extraction
   /// </summary>
   public enum DmsXtranTimeDomainExtractionType
   {
      /// <summary>
      /// Waveform
      /// </summary>
      Waveform,

      /// <summary>
      /// Multiple rotations average
      /// </summary>
      MultipleRotationsAverage,

      /// <summary>
      /// Average value per rotation slice
      /// </summary>
      AverageValuePerRotationSlice,

      /// <summary>
      /// Phase triggered value
      /// </summary>
      PhaseTriggeredValue,

      /// <summary>
      /// Averaged phase triggered value
      /// </summary>
      AveragedPhaseTriggeredValue,

      /// <summary>
      /// Triggered peak peak
      /// </summary>
      TriggeredPeakPeak,

      /// <summary>
      /// Trigger peak
      /// </summary>
      TriggeredPeak
   }
}
