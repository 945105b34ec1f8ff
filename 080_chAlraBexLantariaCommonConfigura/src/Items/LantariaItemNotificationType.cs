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
      ExpiredAdded,
      Added = Addition,
      Add = Addition,
      ItemAdded = Addition,
      New = Addition,
      Created = Addition,
      Updated = Update,
      Changed = Update,
      Modified = Update,
      Modify = Update,
      ItemModified = Update,
      ItemUpdated = Update,
      Removed = Deletion,
      Remove = Deletion,
      Deleted = Deletion,
      Delete = Deletion,
      ItemRemoved = Deletion
   }
}
