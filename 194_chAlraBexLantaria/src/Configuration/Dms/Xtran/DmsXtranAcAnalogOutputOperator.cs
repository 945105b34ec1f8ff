namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// DmsXtranAcAnalogOutputOperator
   /// </summary>
   ///
   public enum DmsXtranAcAnalogOutputOperator
   {
      /// <summary>
      /// Plus
      /// </summary>
      Plus,

      /// <summary>
      /// Minus
      /// </summary>
      Minus
   }
}
