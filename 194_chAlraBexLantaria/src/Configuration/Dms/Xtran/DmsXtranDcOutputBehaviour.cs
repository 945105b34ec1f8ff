namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// DC output behaviour
   /// </summary>
   ///
   public enum DmsXtranDcOutputBehaviour
   {
      /// <summary>
      /// Mode1 Default
      /// </summary>
      Mode1,

      /// <summary>
      /// Mode2 API
      /// </summary>
      Mode2
   }
}
