namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Slot format
   /// </summary>
   ///
   public enum XmsiProfibusSlotFormat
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
