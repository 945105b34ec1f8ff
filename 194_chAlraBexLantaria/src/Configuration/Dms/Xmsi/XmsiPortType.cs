namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Type of port
   /// </summary>
   ///
   public enum XmsiPortType
   {
      /// <summary>
      /// Serial port
      /// </summary>
      Serial,

      /// <summary>
      /// Ethernet port
      /// </summary>
      Ethernet
   }
}
