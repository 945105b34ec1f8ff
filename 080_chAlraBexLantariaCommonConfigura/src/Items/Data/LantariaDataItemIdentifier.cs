/*
 * Immutable key for a data item: the entity identifier plus the item's timestamp. Equality
 * compares both parts, and GetHashCode mixes the same two parts.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    public class LantariaDataItemIdentifier: ILantariaDataItemIdentifier
    {
        private readonly ILantariaDataEntityIdentifier m_entityIdentifier;
        private readonly DateTime m_timeStamp;

        public ILantariaDataEntityIdentifier EntityIdentifier
        {
            get
            {
                return m_entityIdentifier;
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return m_timeStamp;
            }
        }

        public LantariaDataItemIdentifier(ILantariaDataEntityIdentifier entityIdentifier, DateTime timeStamp)
        {
            m_entityIdentifier = entityIdentifier;
            m_timeStamp = timeStamp;
        }

        public bool Equals(ILantariaDataItemIdentifier other)
        {
            if (other == null)
            {
                return false;
            }

            // A null entity identifier only equals another null entity identifier.
            return (m_entityIdentifier == null
                        ? other.EntityIdentifier == null
                        : m_entityIdentifier.Equals(other.EntityIdentifier)) &&
                   m_timeStamp.Equals(other.TimeStamp);
        }

        public bool Equals(ILantariaItemIdentifier other)
        {
            // Any other kind of item identifier, and null, compares unequal.
            var cartesianOther = other as ILantariaDataItemIdentifier;
            return cartesianOther != null && Equals(cartesianOther);
        }

        public override bool Equals(object obj)
        {
            // Accepts only objects implementing ILantariaDataItemIdentifier, then defers to the
            // typed comparison.
            var id = obj as ILantariaDataItemIdentifier;
            return id != null && Equals(id);
        }

        public override int GetHashCode()
        {
            // Combines both parts with XOR; a null entity identifier contributes 0.
            return (m_entityIdentifier?.GetHashCode() ?? 0) ^ m_timeStamp.GetHashCode();
        }

        public override string ToString()
        {
            // The "O" round-trip format keeps all seven fractional-second digits, so timestamps
            // that differ by sub-millisecond ticks still print differently.
            return $"[{m_entityIdentifier}: Timestamp: {m_timeStamp.ToString("O")}]";
        }
    }
}
