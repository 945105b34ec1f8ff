/*
 * A severity level identified by a Guid. Equality and the hash code use only Id, so two instances
 * with the same Id but different names compare equal and behave as the same dictionary key.
 */
using System;

namespace ch.AlraBex.Lantaria.TransferFunctions
{
    public class TransferFunctionErrorLevel
    {
        public Guid Id { get; }
        public string Name { get; }

        public TransferFunctionErrorLevel(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        #region Equal operators

        public bool Equals(TransferFunctionErrorLevel other)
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
            // instance, even with the same Id.
            return obj.GetType() == GetType() && Equals((TransferFunctionErrorLevel)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// The right operand is typed object. The static object.Equals call treats two nulls as
        /// equal, returns false if only one side is null, and otherwise uses the virtual Equals
        /// above.
        /// </summary>
        public static bool operator ==(TransferFunctionErrorLevel obj1, object obj2)
        {
            return Equals(obj1, obj2);
        }

        public static bool operator !=(TransferFunctionErrorLevel obj1, object obj2)
        {
            return !Equals(obj1, obj2);
        }

        #endregion
    }
}
