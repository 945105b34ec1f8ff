/*
 * Identifies one input/output by a Guid. Two instances are equal, and hash the same, exactly when
 * their Ids match. Each constructed instance is registered in the shared UniqueItemStore.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public partial class InputOutputIdentifier : IEquatable<InputOutputIdentifier>, IUniqueItem
    {
        public Guid Id { get; }

        public InputOutputIdentifier(Guid id)
        {
            this.Id = id;

            UniqueItemStore.Instance.Register(this);
        }

        public bool Equals(InputOutputIdentifier other)
        {
            if (other == null)
                return false;

            if (this == other)
                return true;

            return this.Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((InputOutputIdentifier)obj);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
