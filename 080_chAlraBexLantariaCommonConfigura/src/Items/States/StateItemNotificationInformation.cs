/*
 * Holds a notification type and a state-change flag that cannot be changed after construction,
 * serialized through protobuf-net field tags, with value equality over both values.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

[ProtoContract(AsReferenceDefault = true)]
public class StateItemNotificationInformation : IItemNotificationInformation, IEquatable<StateItemNotificationInformation> {
    /// <summary>
    /// Tags 1 and 2 identify the fields in serialized data, so renumbering them stops existing data
    /// from reading back.
    /// </summary>
    [ProtoMember(1)]
    private readonly LantariaItemNotificationType m_notificationType;

    [ProtoMember(2)]
    private readonly bool m_stateChange;

    public LantariaItemNotificationType NotificationType {
        get { return m_notificationType; }
    }

    public bool StateChange {
        get { return m_stateChange; }
    }

    // ReSharper disable once UnusedMember.Local
    private StateItemNotificationInformation() {
    }

    public StateItemNotificationInformation(LantariaItemNotificationType notificationType, bool stateChange) {
        m_notificationType = notificationType;
        m_stateChange = stateChange;
    }

    public bool Equals(StateItemNotificationInformation? other) {
        // A null argument returns false, and so does any other type, which the object overload
        // turns into null.
        return other != null && Equals(NotificationType, other.NotificationType) && StateChange == other.StateChange;
    }

    public override bool Equals(object? obj) {
        return Equals(obj as StateItemNotificationInformation);
    }

    public override int GetHashCode() {
        // Equal instances share both values, so XOR-ing their hashes always gives equal hash
        // codes.
        return NotificationType.GetHashCode() ^ StateChange.GetHashCode();
    }
}
