namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   /// <summary>
   /// General interface of additional information to access kind of notification
   /// </summary>
   /// <remarks>
   /// additional information (created to access specific properties)
   /// </remarks>
   public interface IItemNotificationInformation
   {
      /// <summary>
      /// Notification type (create/modify/delete)
      /// </summary>
      LantariaItemNotificationType NotificationType { get; }
   }
}
