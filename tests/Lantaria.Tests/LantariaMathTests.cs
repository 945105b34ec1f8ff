using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using Xunit;

namespace Lantaria.Tests
{
	public class LantariaMathTests
	{
		private sealed class Sampling : ISamplingSettings
		{
			public SamplingMode Mode { get; set; }

			public float Rate { get; set; }

			public float Bandwidth => Rate / 2.56f;

			public PhysicalValue BandwidthPhysicalValue => null;

			public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

			public bool Equals(ISamplingSettings other) => other != null && other.Mode == Mode && other.Rate.Equals(Rate);
		}

		[Fact]
		public void InterpolatesLinearlyBetweenTwoPoints()
		{
			Assert.Equal(2.5f, LantariaMath.Interpolate(3.25f, 3, 4, 2f, 4f), 5);
			Assert.Equal(new DateTime(2020, 1, 2), LantariaMath.Interpolate(0.5, 0, 1, new DateTime(2020, 1, 1), new DateTime(2020, 1, 3)));
		}

		[Fact]
		public void WaveformTimeAxisFollowsSampleRateSpeedAndEndDelta()
		{
			var fixedFrequency = new Sampling { Mode = SamplingMode.FixedFrequency, Rate = 1000f };
			float[] times = LantariaMath.CalculateWaveformTimeValues(SamplingMode.FixedFrequency, 4, fixedFrequency, 3, TimeSpan.FromMilliseconds(5), TimeSpan.FromMilliseconds(2), null);
			Assert.Equal(new[] { -0.005f, -0.004f, -0.003f, -0.002f }, times, new FloatComparer());

			var orderTracked = new Sampling { Mode = SamplingMode.OrderTracked, Rate = 256f };
			Assert.False(LantariaMath.TryGetStepTimeValue(orderTracked, out _));
			Assert.True(LantariaMath.TryGetStepTimeValue(SamplingMode.FixedFrequency, orderTracked, 25f, out float step));
			Assert.Equal(1f / 6400f, step, 7);
		}

		private sealed class FloatComparer : System.Collections.Generic.IEqualityComparer<float>
		{
			public bool Equals(float x, float y) => System.Math.Abs(x - y) < 1E-6f;

			public int GetHashCode(float obj) => 0;
		}
	}
}
