namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Baud rate DMS xmsi
   /// </summary>
   ///
   public enum DmsXmsiProfibusPortBaudRate
   {
      /// <summary>
      /// Automatic
      /// </summary>
      Auto,

      /// <summary>
      /// 31 K
      /// </summary>
      _31_25K,

      /// <summary>
      /// 45 K
      /// </summary>
      _45_45K,

      /// <summary>
      /// 93 K
      /// </summary>
      _93_75K,

      /// <summary>
      /// 9 K
      /// </summary>
      _9_6K,

      /// <summary>
      /// 187 K
      /// </summary>
      _187_5K,

      /// <summary>
      /// 19 K
      /// </summary>
      _19_2K,

      /// <summary>
      /// 500 K
      /// </summary>
      _500K,

      /// <summary>
      /// 1500 K
      /// </summary>
      _1_5M,

      /// <summary>
      /// 3000 K
      /// </summary>
      _3M,

      /// <summary>
      /// 6000 K
      /// </summary>
      _6M,

      /// <summary>
      /// 12000 K
      /// </summary>
      _12M
   }
}
