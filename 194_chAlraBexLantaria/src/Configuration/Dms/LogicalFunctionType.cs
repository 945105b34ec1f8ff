namespace ch.AlraBex.Lantaria.Configuration.Dms
{
   /// <summary>
   /// Logical function type
   /// </summary>
   public enum LogicalFunctionType : byte
   {
      /// <summary>
      /// Basic logical functions
      /// </summary>
      BasicLogicalFunctions = 0,

      /// <summary>
      /// Advanced logical functions
      /// </summary>
      AdvancedLogicalFunctions = 1
   }
}
