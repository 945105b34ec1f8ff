namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

using System;

public class LantariaStatusItemIdentifier : ILantariaStatusItemIdentifier
{
    private readonly ILantariaStatusEntityIdentifier m_entityIdentifier;

    private readonly DateTime m_timestamp;

    public ILantariaStatusEntityIdentifier EntityIdentifier => m_entityIdentifier;

    public DateTime Timestamp => m_timestamp;

    public LantariaStatusItemIdentifier(ILantariaStatusEntityIdentifier entityIdentifier, DateTime timestamp)
    {
        m_entityIdentifier = entityIdentifier;
        m_timestamp = timestamp.RoundAtMillisecond();
    }

    public bool Equals(ILantariaStatusItemIdentifier other)
    {
        return other != null &&
               m_entityIdentifier.Equals(other.EntityIdentifier) &&
               m_timestamp.Equals(other.Timestamp);
    }

    public bool Equals(ILantariaItemIdentifier other)
    {
        return other is ILantariaStatusItemIdentifier && Equals(other as ILantariaStatusItemIdentifier);
    }

    public override bool Equals(object obj)
    {
        return obj is ILantariaStatusItemIdentifier && Equals(obj as ILantariaStatusItemIdentifier);
    }

    public override int GetHashCode()
    {
        return m_entityIdentifier.GetHashCode() ^ m_timestamp.GetHashCode();
    }
}
