namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// DmsXtranAuxiliaryInputSensorPowerSupply
   /// </summary>
   public enum DmsXtranAuxiliaryInputSensorPowerSupply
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
      VoltageMinus24V
   }
}
