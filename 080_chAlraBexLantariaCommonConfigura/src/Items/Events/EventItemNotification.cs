/*
 * Couples the notification information with the event item it concerns. All behavior comes from
 * the generic ItemNotification base, and protobuf-net serializes instances as references.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using ProtoBuf;

[ProtoContract(AsReferenceDefault = true)]
public class EventItemNotification : ItemNotification<EventItemNotificationInformation, ILantariaEventItem>
{
    #region Constructors for serialization

    /// <summary>
    /// Used only by protobuf-net when it rebuilds an instance.
    /// </summary>
    private EventItemNotification()
    {
        // for serialization
    }

    #endregion

    #region Public constructors

    public EventItemNotification(EventItemNotificationInformation notificationInformation, ILantariaEventItem item)
        : base(notificationInformation, item)
        {
        // nothing more to do
        }

    #endregion
}
