namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Slot type
   /// </summary>
   ///
   public enum XmsiProfibusSlotType
   {
      /// <summary>
      /// Output
      /// </summary>
      Output,

      /// <summary>
      /// Input
      /// </summary>
      Input,

      /// <summary>
      /// Input / Output
      /// </summary>
      InputOutput
   }
}
