/*
 * Serializable amplitude/phase pair that can convert to Cartesian form. Addition and subtraction
 * convert both operands to Cartesian, combine them there and convert the result back.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    /// <summary>
    /// Represents a DataValue in polar coordinates
    /// </summary>
    [ProtoContract]
    public struct LantariaPolarValue : IEquatable<LantariaPolarValue>
    {
        [ProtoMember(1)]
        public float Amplitude { get; set; }

        [ProtoMember(2)]
        public float Phase { get; set; }

        public LantariaPolarValue(float amplitude, float phase)
            : this()
        {
            Amplitude = amplitude;
            Phase = phase;
        }

        public LantariaCartesianValue ConvertToCartesian()
        {
            // Math.Cos and Math.Sin take the phase in radians; for example, amplitude 2 with phase
            // π/2 gives roughly (0, 2).
            return new LantariaCartesianValue((float)(Amplitude * Math.Cos(Phase)), (float)(Amplitude * Math.Sin(Phase)));
        }

        public bool Equals(LantariaPolarValue other)
        {
            // Exact float comparison: two values that describe the same point but have phases
            // differing by 2π are not equal.
            return Amplitude.Equals(other.Amplitude) && Phase.Equals(other.Phase);
        }

        public static LantariaPolarValue operator -(LantariaPolarValue obj1, LantariaPolarValue obj2)
        {
            var b1 = obj1.ConvertToCartesian();
            var b2 = obj2.ConvertToCartesian();
            return (b1 - b2).ConvertToPolar();
        }

        public static LantariaPolarValue operator +(LantariaPolarValue obj1, LantariaPolarValue obj2)
        {
            var b1 = obj1.ConvertToCartesian();
            var b2 = obj2.ConvertToCartesian();
            // Opposite vectors cancel; for example, (1, 0) plus (1, π) gives an amplitude close to
            // 0.
            return (b1 + b2).ConvertToPolar();
        }
    }
}
