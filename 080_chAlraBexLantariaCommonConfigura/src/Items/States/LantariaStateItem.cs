/*
 * Represents one span of a state for an entity: which state value it is, when it began and ended,
 * and whether it is closed. Apart from Configuration, items do not change after construction.
 * GetUpdatedState and GetClosedState return new items that keep the begin time and entity
 * identifier but carry a new end time. Protobuf-net stores only the state value's Guid, and after
 * deserialization the value object is fetched again through LantariaStateValueManager.
 * Configuration is not serialized, so it stays null after deserialization while the entity
 * identifier comes back from field 2.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

[ProtoContract]
public class LantariaStateItem : ILantariaStateItem, IEquatable<ILantariaStateItem>, IEquatable<LantariaStateItem>
{
    #region Fields

    [ProtoMember (1)]
    private readonly Guid m_stateValueId;

    [ProtoMember (2)]
    private ILantariaStateEntityIdentifier m_entityIdentifier;

    [ProtoMember (3)]
    private readonly DateTime m_timeStampBegin;

    [ProtoMember (4)]
    private readonly DateTime m_timeStampEnd;

    [ProtoMember (5)]
    private readonly bool m_isClosed;

    [ProtoIgnore]
    private ILantariaStateValue m_stateValue;

    private ILantariaStateEntity m_configuration;

    #endregion Fields

    #region Properties

    public ILantariaStateEntityIdentifier EntityIdentifier => m_entityIdentifier;

    /// <summary>
    /// A new identifier is built on each call from the entity and the begin time, so updated and
    /// closed copies of an item share the same identifier.
    /// </summary>
    public ILantariaStateItemIdentifier Identifier => new LantariaStateItemIdentifier (m_entityIdentifier, TimeStampBegin);

    public DateTime TimeStampBegin => m_timeStampBegin;

    public DateTime TimeStampEnd => m_timeStampEnd;

    [ProtoIgnore]
    public ILantariaStateEntity Configuration
    {
        get => m_configuration;
        set
        {
            m_configuration = value;
            // Setting Configuration to null also clears the entity identifier.
            m_entityIdentifier = value != null ? value.Identifier : null;
        }
    }

    public ILantariaStateValue StateValue => m_stateValue;

    public bool IsClosed => m_isClosed;

    #endregion Properties

    #region ILantariaState Members

    LantariaItemType ILantariaItem.Type => LantariaItemType.State;

    ILantariaEntityIdentifier ILantariaItem.EntityIdentifier => EntityIdentifier;

    ILantariaItemIdentifier ILantariaItem.Identifier => Identifier;

    DateTime ILantariaItem.TimeStamp => TimeStampBegin;

    #endregion ILantariaState Members

    #region Construction

    /// <summary>
    /// Opens a span whose end equals its begin and which is not yet closed.
    /// </summary>
    public LantariaStateItem (ILantariaStateEntity stateEntity, ILantariaStateValue stateValue, DateTime timestampBegin)
        : this (stateEntity, stateValue, timestampBegin, timestampBegin, false)
    {
    }

    public LantariaStateItem (ILantariaStateEntity stateEntity,
                         ILantariaStateValue stateValue,
                         DateTime timestampBegin,
                         DateTime timestampEnd,
                         bool isClosed)
    {
        Configuration = stateEntity;
        m_entityIdentifier = Configuration?.Identifier;
        m_timeStampBegin = timestampBegin;
        m_timeStampEnd = timestampEnd;
        m_stateValue = stateValue;
        // Only the Guid is serialized, and a null stateValue throws here.
        m_stateValueId = stateValue.Id;
        m_isClosed = isClosed;
    }

    [ProtoAfterDeserialization]
    private void ProtoAfterDeserialized ()
    {
        // Runs after protobuf-net has read the fields, so m_stateValueId is already set when the
        // value is looked up.
        m_stateValue = LantariaStateValueManager.Get (m_stateValueId);
    }

    public LantariaStateItem ()
    {
    }

    #endregion Construction

    #region Methods

    public ILantariaStateItem GetUpdatedState (DateTime timeStampEnd)
    {
        var item = new LantariaStateItem (Configuration, StateValue, TimeStampBegin, timeStampEnd, false);
        // Needed when Configuration is null, as after deserialization. The constructor would then
        // have set the identifier to null, so the copy would lose it.
        item.m_entityIdentifier = m_entityIdentifier;
        return item;
    }

    public ILantariaStateItem GetClosedState (DateTime timeStampEnd)
    {
        var item = new LantariaStateItem (Configuration, StateValue, TimeStampBegin, timeStampEnd, true);
        item.m_entityIdentifier = m_entityIdentifier;
        return item;
    }
    #endregion

    #region Object Overrides

    /// <inheritdoc />
    public override string ToString ()
    {
        return $"[Entity={EntityIdentifier}, TimeBegin={TimeStampBegin:G}, TimeEnd={TimeStampEnd:G}, StateValue={StateValue}, IsClosed={IsClosed}";
    }
    public override bool Equals (object obj)
    {
        return Equals (obj as ILantariaStateItem);
    }
    public bool Equals (LantariaStateItem other)
    {
        return Equals (other as ILantariaStateItem);
    }
    /// <summary>
    /// Any ILantariaStateItem implementation is compared field by field, not by its type.
    /// </summary>
    public bool Equals (ILantariaStateItem other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals (this, other))
        {
            return true;
        }

        // Compares all five fields. The hash code below uses only the value and the entity, so
        // items that differ only in times or closed flag share a hash but are not equal.
        return Equals (m_stateValue, other.StateValue) &&
               Equals (m_entityIdentifier, other.EntityIdentifier) &&
               TimeStampBegin.Equals (other.TimeStampBegin) &&
               TimeStampEnd.Equals (other.TimeStampEnd) &&
               Equals (IsClosed, other.IsClosed);
    }

    public bool IsMatchingClosedItem (ILantariaStateItem other)
    {
        // Ignores the end time and requires opposite closed flags. An open item that began at
        // 10:00 matches its closed copy ending at 11:00. A null other throws.
        return (Equals (m_stateValue, other.StateValue) &&
                Equals (m_entityIdentifier, other.EntityIdentifier) &&
                TimeStampBegin.Equals (other.TimeStampBegin) &&
                !Equals (IsClosed, other.IsClosed));
    }

    /// <inheritdoc />
    public override int GetHashCode ()
    {
        unchecked
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing. A null part
            // adds 0.
            return ((m_stateValue?.GetHashCode () ?? 0) * 397) ^ (m_entityIdentifier?.GetHashCode () ?? 0);
        }
    }
    #endregion Object Overrides
}
