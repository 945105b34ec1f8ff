/*
 * Pairs a physical value with the rectifier it was measured under and turns it into a float for a
 * caller's target rectifier. The value is first put in its reference form, and the rectifier step
 * runs only when both rectifiers are set and differ. Equality and hashing cover both parts.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    public class MeasuredPhysicalValue : IEquatable<MeasuredPhysicalValue>
    {
        public PhysicalValue Value { get; }

        public Rectifier Rectifier { get; }

        public MeasuredPhysicalValue(PhysicalValue value, Rectifier rectifier)
        {
            Value = value;
            Rectifier = rectifier;
        }

        public float TryConvertToReferenceUnitAndRectifier(Rectifier measuredDataRectifier)
        {
            // The rectifier step below works on this reference value, not on the stored unit's
            // value.
            var value = Value.ConvertToReference().Value;

            // If either rectifier is null or both are equal, the reference value is returned
            // unchanged.
            if (measuredDataRectifier != null && Rectifier != null && measuredDataRectifier != Rectifier)
            {
                value = Rectifier.ConvertTo(measuredDataRectifier, value);
            }

            return value;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is MeasuredPhysicalValue value && Equals(value);
        }

        public bool Equals(MeasuredPhysicalValue other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Equals(Value, other.Value) && Equals(Rectifier, other.Rectifier);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null part hashes as 0; unchecked lets the multiply by 397 wrap on overflow
                // instead of throwing.
                return ((Value?.GetHashCode() ?? 0) * 397) ^ (Rectifier?.GetHashCode() ?? 0);
            }
        }
    }
}
