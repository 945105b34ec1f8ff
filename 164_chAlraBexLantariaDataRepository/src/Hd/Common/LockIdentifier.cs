using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Common
{
    /// <summary>
    /// A generic implementation of a lock identifier class
    /// </summary>
    /// <typeparam name="T">A Type of the idetifier</typeparam>
    public class LockIdentifier<T> : IEquatable<LockIdentifier<T>>
    {
        /// <summary>
        /// The lock type separates kinds of lock, so two identifiers with the same value but
        /// different lock types are never equal.
        /// </summary>
        private readonly Guid m_lockType;
        private readonly T m_identifier;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lockType">A type of lock</param>
        /// <param name="identifier">An identifier</param>
        public LockIdentifier(Guid lockType, T identifier)
        {
            m_lockType = lockType;
            m_identifier = identifier;
        }

        /// <summary>
        /// Determines if the current instance and the parameter are the same
        /// </summary>
        /// <param name="obj">Subject instance</param>
        /// <returns>true is both instance are the same, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            
            // A subclass instance with the same type argument passes this cast, so a data lock and
            // a state lock compare by lock type and identifier only.
            var other = obj as LockIdentifier<T>;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Determines if the current instance and the parameter are the same
        /// </summary>
        /// <param name="other">An instance to compare</param>
        /// <returns>true is both instance are the same, false otherwise</returns>
        public bool Equals(LockIdentifier<T> other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // EqualityComparer default handles a null identifier, so two null identifiers with the
            // same lock type are equal.
            return m_lockType.Equals(other.m_lockType) && EqualityComparer<T>.Default.Equals(m_identifier, other.m_identifier);
        }

        /// <summary>
        /// Gets the hash code for the current instance
        /// </summary>
        /// <returns>A hash</returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 before XOR keeps the lock type and identifier from cancelling
            // out; overflow wraps silently under default unchecked arithmetic.
            return m_lockType.GetHashCode() * 397 ^ EqualityComparer<T>.Default.GetHashCode(m_identifier);
        }
    }
}
