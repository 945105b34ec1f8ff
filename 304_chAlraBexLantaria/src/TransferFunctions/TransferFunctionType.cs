/*
 * Identifier for a kind of transfer function, used as the provider's dictionary key. Equality and
 * the hash code use only Id, which keeps them consistent. Because of that, lookups succeed with
 * any instance carrying a registered Guid, whatever its Name. IEquatable lets the dictionary call
 * the typed Equals directly.
 */
using System;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public class TransferFunctionType : IEquatable<TransferFunctionType>
    {
        #region Public Properties

        public Guid Id { get; }
        public string Name { get; }

        #endregion

        #region Constructors

        public TransferFunctionType(Guid id, string name)
        {
            Id = id;
            Name = name;
        }
        #endregion


        #region Equal operators

        public bool Equals(TransferFunctionType other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            return ReferenceEquals(this, other) || Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so an instance of a subclass never equals a base
            // instance with the same Id.
            return obj.GetType() == GetType() && Equals((TransferFunctionType)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Uses the static object.Equals: two nulls are equal, a single null is not, and otherwise
        /// the virtual Equals decides.
        /// </summary>
        public static bool operator ==(TransferFunctionType obj1, object obj2)
        {
            return Equals(obj1, obj2);
        }

        public static bool operator !=(TransferFunctionType obj1, object obj2)
        {
            return !Equals(obj1, obj2);
        }

        #endregion
    }
}
