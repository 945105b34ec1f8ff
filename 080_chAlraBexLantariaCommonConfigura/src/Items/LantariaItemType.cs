namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   /// <summary>
   /// Types of LANTARIA items
   /// </summary>
   public enum LantariaItemType
   {
      /// <summary>
      /// Kind of LANTARIA item.
      /// </summary>
      Data,
      Event,
      State,
      Status
   }
}
