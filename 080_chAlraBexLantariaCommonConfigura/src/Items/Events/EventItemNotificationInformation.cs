/*
 * Holds one notification type for an event item and serializes it with protobuf-net as field 1.
 * Two instances are equal when their notification types are equal, and the hash code comes from
 * that type alone, so equal instances hash alike.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

[ProtoContract (
    AsReferenceDefault = true
)]
[SuppressMessage (
    "ReSharper",
    "NotNullMemberIsNotInitialized"
)]
public class EventItemNotificationInformation : IItemNotificationInformation, IEquatable<EventItemNotificationInformation>
{
    #region Fields

    [ProtoMember (1)]
    private readonly LantariaItemNotificationType m_notificationType;

    #endregion

    #region Construction

    /// <summary>
    /// Gives protobuf-net a parameterless way to create the object before it fills
    /// m_notificationType from field 1.
    /// </summary>
    private EventItemNotificationInformation ()
    {
    }

    public EventItemNotificationInformation (LantariaItemNotificationType notificationType)
    {
        m_notificationType = notificationType;
    }

    #endregion

    #region IEquatable<EventItemNotificationInformation> Members

    public bool Equals (EventItemNotificationInformation other)
    {
        return other != null &&
               Equals (NotificationType, other.NotificationType);
    }

    #endregion

    #region Properties

    public LantariaItemNotificationType NotificationType => m_notificationType;

    #endregion

    #region Object Overrides

    /// <inheritdoc />
    public override bool Equals (object obj)
    {
        // The cast yields null for any other type, and the typed Equals turns null into false.
        return Equals (obj as EventItemNotificationInformation);
    }

    /// <inheritdoc />
    public override int GetHashCode ()
    {
        return NotificationType.GetHashCode ();
    }

    #endregion
}
