namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Slot format
   /// </summary>
   ///
   public enum XmsiProfinetSlotFormat
   {
      /// <summary>
      /// Word
      /// </summary>
      Word,

      /// <summary>
      /// Byte
      /// </summary>
      Byte
   }
}
