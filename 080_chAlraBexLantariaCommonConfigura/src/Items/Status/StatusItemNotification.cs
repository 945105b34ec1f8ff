/*
 * Closes the generic item notification over status items, so null checks, equality and ProtoBuf
 * reference handling all come from ItemNotification; the private constructor gives ProtoBuf an
 * empty instance to fill.
 */
using ProtoBuf;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

[ProtoContract(AsReferenceDefault = true)]
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No obvious way to eliminate dependency. Dependency is considered to be acceptable")]
public class StatusItemNotification : ItemNotification<StatusItemNotificationInformation, ILantariaStatusItem>
{
    private StatusItemNotification()
    {
    }
    public StatusItemNotification(StatusItemNotificationInformation notificationInformation, ILantariaStatusItem statusItem)
        : base(notificationInformation, statusItem)
    {
    }
}
