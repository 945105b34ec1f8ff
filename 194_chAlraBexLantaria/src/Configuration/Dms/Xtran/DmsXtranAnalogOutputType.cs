namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Analog output type
   /// </summary>
   public enum DmsXtranAnalogOutputType
   {
      /// <summary>
      /// AC
      /// </summary>
      Ac,

      /// <summary>
      /// DC
      /// </summary>
      Dc
   }
}
