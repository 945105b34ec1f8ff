namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Slot type
   /// </summary>
   ///
   public enum XmsiProfinetSlotType
   {
      /// <summary>
      /// Output
      /// </summary>
      Output,

      /// <summary>
      /// Input
      /// </summary>
      Input,
   }
}
