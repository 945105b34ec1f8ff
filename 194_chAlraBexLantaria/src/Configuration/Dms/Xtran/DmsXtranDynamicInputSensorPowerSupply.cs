namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// DmsXtranDynamicInputSensorPowerSupply
   /// </summary>
   public enum DmsXtranDynamicInputSensorPowerSupply
   {
      /// <summary>
      /// Disabled
      /// </summary>
      Disabled,

      /// <summary>
      /// Voltage plus 24 V
      /// </summary>
      VoltagePlus24V,

      /// <summary>
      /// Voltage minus 24 V
      /// </summary>
      VoltageMinus24V,

      /// <summary>
      /// Current 6 mA
      /// </summary>
      Current6mA
   }
}
