/*
 * Identifies a single state item by its entity identifier together with the time the item began.
 * Both values are set once in the constructor and then never change. Equality and the hash code
 * are built from these two values.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using System;

public class LantariaStateItemIdentifier : ILantariaStateItemIdentifier
{
    #region Implmentation IStateEntityIdentifier

    private readonly ILantariaStateEntityIdentifier m_entityIdentifier;

    public ILantariaStateEntityIdentifier EntityIdentifier => m_entityIdentifier;

    #endregion

    #region implmentation of ILantariaHistoryItemIdentifier

    private readonly DateTime m_timestampBegin;

    public DateTime TimestampBegin => m_timestampBegin;

    #endregion

    #region Constructor

    public LantariaStateItemIdentifier(ILantariaStateEntityIdentifier entityIdentifier, DateTime timestampBegin)
    {
        m_entityIdentifier = entityIdentifier;
        // The value is passed through RoundAtMillisecond before it is stored. Equals and
        // GetHashCode then compare that stored value, not the raw argument.
        m_timestampBegin = timestampBegin.RoundAtMillisecond();
    }

    #endregion

    #region Implementation of ILantariaStateItemIdentifier

    public bool Equals(ILantariaStateItemIdentifier other)
    {
        // A null entity identifier matches only another null one. Otherwise the comparison follows
        // the entity identifier's own Equals, and then the begin times must also be equal.
        return other != null &&
               (m_entityIdentifier == null ? other.EntityIdentifier == null : m_entityIdentifier.Equals(other.EntityIdentifier)) &&
               m_timestampBegin.Equals(other.TimestampBegin);
    }

    #endregion

    #region Implementation of ILantariaItemIdentifier

    public bool Equals(ILantariaItemIdentifier other)
    {
        // Any item identifier of another kind compares unequal.
        return other is ILantariaStateItemIdentifier && Equals(other as ILantariaStateItemIdentifier);
    }

    #endregion

    #region Overrides of Object

    public override bool Equals(object obj)
    {
        return obj is ILantariaStateItemIdentifier && Equals(obj as ILantariaStateItemIdentifier);
    }

    public override int GetHashCode()
    {
        // A null entity identifier contributes 0 to the hash.
        return (m_entityIdentifier?.GetHashCode() ?? 0) ^ m_timestampBegin.GetHashCode();
    }

    #endregion
}
