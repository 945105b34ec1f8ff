namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
   internal static class ProjectConstant
   {
      internal static class XPath
      {
         public const string CMSS_BUFFERING = "Bufferings";

         public const string GAP_FILTER_ENTITY_FORMAT = "//*[@refid='{0}']/GapFilter";

         public const string SLAVE_TACHO = "//*[@refid='{0}']/SlaveTacho";

         public const string START_POINT = "//*[@refid='{0}']/StartPoint";

         public const string MEMORYMAP_CHANNEL = "Points/Point/MemoryMapChannel";

         public const string PHASEREFERENCE_CHANNEL = "Points/Point/PhaseReferenceChannel";

         public const string SPEEDREFERENCE_CHANNEL = "Points/Point/SpeedReferenceChannel";

         public const string OPCSPEEDMEASURE_CHANNEL = "Points/Point/OpcSpeedMeasureChannel";

         public const string RAWSPEEDMEASURE_CHANNEL = "Points/Point/RawSpeedMeasureChannel";

         public const string DYNAMIC_INPUT_CHANNEL = "//DynamicInputChannel";

         public const string TACHO_INPUT_CHANNEL = "//TachoInputChannel";
      }
   }
}
