/*
 * Abstract base for filter constraints, marked as a protobuf contract, where equality goes only
 * through the typed Equals that each subclass supplies.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters
{
    [ProtoContract]
    public abstract class BaseFilterConstraint : IFilterConstraint, IEquatable<IFilterConstraint>
    {
        public abstract bool Equals(IFilterConstraint obj);

        public override bool Equals(object obj)
        {
            throw new NotSupportedException("Can only compare to IFilterConstraint");
        }

        /// <summary>
        /// Throws, so instances of any subclass cannot act as keys in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            throw new NotSupportedException("HashCode not necessary, don't use in hashes!");
        }
    }
}
