/*
 * Immutable pair of amplitude and frequency with value equality, serialized by protobuf-net
 * through its two private fields. A phasor converts to this form when its phase is dropped.
 */
using System;
using ProtoBuf;
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
	[ProtoContract]
	public struct LantariaFrequencyLineValue : IEquatable<LantariaFrequencyLineValue>
	{
		[ProtoMember(1)]
		private readonly float m_amplitude;
		[ProtoMember(2)]
		private readonly float m_frequency;
		public float Amplitude { get { return m_amplitude; } }
		public float Frequency { get { return m_frequency; } }
		public LantariaFrequencyLineValue(float amplitude, float frequency)
		{
			this.m_amplitude = amplitude;
			this.m_frequency = frequency;
		}
		#region IEquatable<LantariaFrequencyLineValue>

		public bool Equals(LantariaFrequencyLineValue other)
		{
			// float.Equals counts NaN as equal to NaN, unlike ==, so a value holding NaN still
			// equals itself.
			return Amplitude.Equals(other.Amplitude) &&
				  Frequency.Equals(other.Frequency);
		}
		public override bool Equals(object obj)
		{
			if (obj is LantariaFrequencyLineValue)
			{
				LantariaFrequencyLineValue other = (LantariaFrequencyLineValue)obj;
				return Equals(other);
			}
			return false;
		}
		public override int GetHashCode()
		{
			// Swapping amplitude and frequency gives the same hash, which is allowed because
			// Equals still tells the two values apart.
			return Amplitude.GetHashCode() ^
				   Frequency.GetHashCode();
		}
		#endregion
	}
}
