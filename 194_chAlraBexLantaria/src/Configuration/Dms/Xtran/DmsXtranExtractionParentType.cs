namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
   /// <summary>
   /// DmsXtranExtractionParentType
   /// </summary>
   ///
   public enum DmsXtranExtractionParentType
   {
      /// <summary>
      /// Main path
      /// </summary>
      MainPath,

      /// <summary>
      /// Secondary path
      /// </summary>
      SecondaryPath,

      /// <summary>
      /// Processing block
      /// </summary>
      ProcessingBlock
   }
}
