namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// Dynamic input id
   /// </summary>
   ///
   public enum DmsXtranDynamicInputId
   {
      /// <summary>
      /// Channel1
      /// </summary>
      Channel1,

      /// <summary>
      /// Channel2
      /// </summary>
      Channel2
   }
}
