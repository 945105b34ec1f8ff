/*
 * Immutable phasor of amplitude, phase and frequency, serialized by protobuf-net and compared by
 * value. It converts to polar, Cartesian or frequency-line form. Subtraction turns both operands
 * into Cartesian form, subtracts there, then converts the difference back to polar.
 */
using System;
using ProtoBuf;
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
	[ProtoContract]
	public struct LantariaPhasorValue : IEquatable<LantariaPhasorValue>
	{
		[ProtoMember(1)]
		private readonly float m_amplitude;
		[ProtoMember(2)]
		private readonly float m_phase;
		[ProtoMember(3)]
		private readonly float m_frequency;
		public float Amplitude { get { return m_amplitude; } }
		public float Phase { get { return m_phase; } }
		public float Frequency { get { return m_frequency; } }
		/// <summary>
		/// Phase is ignored here, so amplitude 0 with frequency 0 counts as null at any phase,
		/// while amplitude 0 at a nonzero frequency does not.
		/// </summary>
		public bool IsNull { get { return Amplitude == 0 && Frequency == 0; } }
		public bool IsNotNull { get { return !IsNull; } }
		public LantariaPhasorValue(float amplitude, float phase, float frequency)
		{
			this.m_amplitude = amplitude;
			this.m_phase = phase;
			this.m_frequency = frequency;
		}
		public LantariaPolarValue ConvertToPolar()
		{
			return new LantariaPolarValue(Amplitude, Phase);
		}
		public LantariaCartesianValue ConvertToCartesian()
		{
			// Math.Cos and Math.Sin take radians, so Phase is read as radians; for example,
			// amplitude 2 and phase π/2 give about (0, 2).
			double real = Amplitude * Math.Cos(Phase);
			double imaginary = Amplitude * Math.Sin(Phase);
			return new LantariaCartesianValue((float)real, (float)imaginary);
		}
		public LantariaFrequencyLineValue ConvertToFrequencyLine()
		{
			return new LantariaFrequencyLineValue(Amplitude, Frequency);
		}
		#region IEquatable<LantariaPhasorValue>
		public bool Equals(LantariaPhasorValue other)
		{
			return Amplitude.Equals(other.Amplitude) &&
				  Phase.Equals(other.Phase) &&
				  Frequency.Equals(other.Frequency);
		}
		public override bool Equals(object obj)
		{
			if (obj is LantariaPhasorValue)
			{
				LantariaPhasorValue other = (LantariaPhasorValue)obj;
				return Equals(other);
			}
			return false;
		}
		public override int GetHashCode()
		{
			return Amplitude.GetHashCode() ^
				   Phase.GetHashCode() ^
				   Frequency.GetHashCode();
		}
		#endregion
		#region Operators
		public static LantariaPhasorValue operator -(LantariaPhasorValue obj1, LantariaPhasorValue obj2)
		{
			// Frequencies are compared with !=, so any difference, however small, throws.
			if (obj1.Frequency != obj2.Frequency)
				throw new InvalidOperationException("Substraction of phasors with different frequencies is not correct.");
			LantariaCartesianValue c1 = obj1.ConvertToCartesian();
			LantariaCartesianValue c2 = obj2.ConvertToCartesian();
			LantariaCartesianValue csub = c1 - c2;
			LantariaPolarValue psub = csub.ConvertToPolar();
			// obj1's frequency equals obj2's after the check above, and amplitude and phase come
			// from the polar form of the difference.
			return new LantariaPhasorValue(psub.Amplitude, psub.Phase, obj1.Frequency);
		}
		#endregion
	}
}
