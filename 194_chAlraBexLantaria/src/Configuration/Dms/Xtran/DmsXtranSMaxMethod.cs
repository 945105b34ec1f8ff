namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// SMax method codes start at 1, so the default value 0 is not a defined member.
   /// </summary>
   public enum DmsXtranSMaxMethod
   {
      /// <summary>
      /// XyMaxDiscriminator
      /// </summary>
      XyMaxDiscriminator = 1,

      /// <summary>
      /// MeasurementOfSmax
      /// </summary>
      MeasurementOfSmax = 2
   }
}
