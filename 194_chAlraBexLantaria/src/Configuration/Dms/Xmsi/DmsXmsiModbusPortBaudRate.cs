namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// DmsXmsiModbusPortBaudRate
   /// </summary>
   public enum DmsXmsiModbusPortBaudRate
   {
      /// <summary>
      /// Bode Rate 9_600
      /// </summary>
      _9_6K,

      /// <summary>
      /// Bode Rate 1_200
      /// </summary>
      _1_2K,

      /// <summary>
      /// Bode Rate 2_400
      /// </summary>
      _2_4K,

      /// <summary>
      /// Bode Rate 4_800
      /// </summary>
      _4_8K,

      /// <summary>
      /// Bode Rate 19_200
      /// </summary>
      _19_2K,

      /// <summary>
      /// Bode Rate 38_400
      /// </summary>
      _38_4K,

      /// <summary>
      /// Bode Rate 57_600
      /// </summary>
      _57_6K,

      /// <summary>
      /// Bode Rate 115_200
      /// </summary>
      _115_2K
   }
}
