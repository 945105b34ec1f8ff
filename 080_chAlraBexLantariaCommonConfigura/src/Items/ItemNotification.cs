/*
 * Pairs a piece of notification information with the item it concerns, as an abstract ProtoBuf
 * base for typed notifications serialized as references. The checking constructor rejects null for
 * either part, while the parameterless one leaves both unset. Two notifications are equal when
 * their information is equal and their items have equal identifiers, so distinct item objects that
 * share an identifier compare equal.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items;

[ProtoContract(AsReferenceDefault = true)]
public abstract class ItemNotification<TItemNotificationInformation, TItem>
    where TItemNotificationInformation : IItemNotificationInformation
    where TItem : ILantariaItem
{
    #region Fields
    /// <summary>
    /// Tag 1 holds the information and tag 2 holds the item; derived notifications inherit these
    /// tags.
    /// </summary>
    [ProtoMember (1)]
    private readonly TItemNotificationInformation m_notificationInformation;
    [ProtoMember(2)]
    private readonly TItem m_item;

    #endregion Fields

    #region Properties
    public TItemNotificationInformation NotificationInformation => m_notificationInformation;
    public TItem Item => m_item;
    #endregion Properties

    protected ItemNotification()
    { }

    protected ItemNotification(TItemNotificationInformation notificationInformation, TItem item)
    {
        if (notificationInformation == null)
        {
            throw new ArgumentNullException(nameof(notificationInformation));
        }

        if (item == null)
        {
            throw new ArgumentNullException(nameof(item));
        }

        this.m_notificationInformation = notificationInformation;
        this.m_item = item;
    }

    public override bool Equals(object obj)
    {
        // A null argument or an object of a different closed generic type gives null here, and so
        // false.
        var itemNotification = obj as ItemNotification<TItemNotificationInformation, TItem>;
        if (itemNotification == null)
        {
            return false;
        }
        if (this.NotificationInformation.Equals(itemNotification.NotificationInformation))
        {
            return this.Item.Identifier.Equals(itemNotification.Item.Identifier);
        }
        return false;
    }

    public override int GetHashCode() => this.NotificationInformation.GetHashCode() ^ this.Item.GetHashCode();
}
