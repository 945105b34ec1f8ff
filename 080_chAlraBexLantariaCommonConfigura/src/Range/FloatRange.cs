/*
 * Float interval that protobuf-net can serialize, checks its bounds for NaN, intersects with
 * another float range and converts both bounds between units through the target unit's conversion
 * method. Ranges built by the public constructors start with both ends inclusive.
 */
using System;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    [ProtoContract(AsReferenceDefault = true)]
    public class FloatRange : Range<float>, IReadOnlyFloatRange
    {
        #region Public properties

        public override bool IsValid
        {
            get { return !float.IsNaN(Min) && !float.IsNaN(Max) && Min < Max; }
        }

        public override bool IsValidOrEmpty
        {
            get { return !float.IsNaN(Min) && !float.IsNaN(Max) && (Min <= Max); }
        }

        #endregion Public properties

        #region Public methods

        public override bool IsValueInRange(float value)
        {
            // The include flags are not consulted; a NaN value still gives false because every
            // comparison with NaN is false.
            return IsValid && Min <= value && value <= Max;
        }

        public FloatRange GetCommonRange(FloatRange floatRange)
        {
            float min = Math.Max(floatRange.Min, Min);
            float max = Math.Min(floatRange.Max, Max);
            // The result comes from the two-argument constructor, so both ends are inclusive
            // again, and disjoint inputs give Min above Max.
            return new FloatRange(min, max);
        }

        public FloatRange ConvertRangeToAnotherUnit(Unit originUnit, Unit targetUnit)
        {
            // The include flags of this range are not carried over; the converted range is
            // inclusive at both ends.
            float convertedMin = targetUnit.ConvertToAnotherUnit(Min, originUnit);
            float convertedMax = targetUnit.ConvertToAnotherUnit(Max, originUnit);
            return new FloatRange(convertedMin, convertedMax);
        }

        #endregion Public methods

        #region Constructors & Destructors

        public FloatRange(float min, float max)
            : base(min, max)
        {
        }

        public FloatRange(Range<float> range)
            : this(range.Min, range.Max)
        {
        }

#pragma warning disable CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        /// <summary>
        /// Leaves the bounds at zero and both include flags false until they are assigned.
        /// </summary>
        private FloatRange()
#pragma warning restore CS8618 // Un champ non-nullable doit contenir une valeur non-null lors de la fermeture du constructeur. Envisagez d’ajouter le modificateur « required » ou de déclarer le champ comme nullable.
        {
        }

        #endregion Constructors & Destructors

        #region IReadOnlyFloatRange Members

        public IReadOnlyFloatRange ReadOnlyRange
        {
            // Returns a fresh copy, so holders of the read-only view cannot change this range; the
            // copy's include flags are reset to inclusive.
            get { return new FloatRange(Min, Max); }
        }

        #endregion
    }
}
