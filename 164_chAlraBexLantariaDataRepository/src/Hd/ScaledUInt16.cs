/*
 * Stores a float from a fixed range as a 16-bit step count, with 0 for rangeMin and 65535 for
 * rangeMax, and converts it back to float implicitly. The constructor validates the range and the
 * value, then quantizes. The static helpers do the arithmetic without any checks.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Floating point to scaled UInt16 conversion
    /// </summary>
    public class ScaledUInt16{
        public ScaledUInt16(float rangeMin, float rangeMax, float floatValue)
        {
            if (float.IsNaN(rangeMin) || float.IsInfinity(rangeMin))
            {
                throw new ArgumentException("RangeMin must NOT be NaN or infinity", nameof(rangeMin));
            }

            if (float.IsNaN(rangeMax) || float.IsInfinity(rangeMax))
            {
                throw new ArgumentException("RangeMax must NOT be NaN or infinity", nameof(rangeMax));
            }

            // Rejecting a rangeMax equal to rangeMin keeps the divisor in ComputeScaledValue from
            // being zero.
            if (rangeMax <= rangeMin)
            {
                throw new ArgumentException("RangeMax must be strictly greater than RangeMin");
            }

            if (floatValue < rangeMin)
            {
                throw new ArgumentException("FloatValue must be greater or equal to rangeMin");
            }

            if (floatValue > rangeMax)
            {
                throw new ArgumentException("FloatValue must be lower or equal to rangeMax");
            }

            m_rangeMin = rangeMin;
            m_rangeMax = rangeMax;
            m_value = ComputeScaledValue(m_rangeMin, m_rangeMax, floatValue);
        }

        public static implicit operator float(ScaledUInt16 scaledUInt16)
        {
            return ComputeFloatValue(scaledUInt16.m_rangeMin, scaledUInt16.m_rangeMax, scaledUInt16.m_value);
        }

        public static ushort ComputeScaledValue(float rangeMin, float rangeMax, float floatValue)
        {
            // For range 0..10 and value 5, the result is 5 / 10 * 65535 = 32767.5, rounded away
            // from zero to 32768.
            return (ushort)Math.Round((floatValue - rangeMin) / (rangeMax - rangeMin) * ushort.MaxValue, MidpointRounding.AwayFromZero);
        }

        public static float ComputeFloatValue(float rangeMin, float rangeMax, ushort scaledValue)
        {
            // Reverses ComputeScaledValue up to rounding: 32768 in range 0..10 gives about
            // 5.00008, not exactly 5.
            return (scaledValue * (rangeMax - rangeMin) / ushort.MaxValue) + rangeMin;
        }

        readonly float m_rangeMin;
        readonly float m_rangeMax;
        readonly ushort m_value;
    }
}
