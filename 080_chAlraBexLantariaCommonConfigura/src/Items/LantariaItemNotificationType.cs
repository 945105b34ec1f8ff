namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   /// <summary>
   /// Item notification type (create/modify/delete)
   /// </summary>
   public enum LantariaItemNotificationType
   {
      /// <summary>
      /// Kind of change being notified.
      /// </summary>
      Addition,
      Update,
      Deletion,
      ExpiredAdded
   }
}
