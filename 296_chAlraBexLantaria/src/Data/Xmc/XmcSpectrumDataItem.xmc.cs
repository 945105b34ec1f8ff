using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
	public sealed partial class XmcSpectrumDataItem
	{
		private Int32 GetIntegrationCount()
		{
			return this._configuration != null ? this._configuration.IntegrationCount : 0;
		}

		private Single[] GetAmplitudeValues()
		{
			if (!HasMeasurement) return null;

			var amplitudes = this.HasPhase
				? this.RawValue.Select(value => value.Amplitude).ToArray()
				: this.AmplitudeRawValue.ToArray();

			var integrationCount = this.GetIntegrationCount();
			if (integrationCount == 0) return amplitudes;
			if (!this.CanCalculateIntegratedAmplitudes() || !this.CanGetFrequencyValues(SamplingMode.FixedFrequency)) return null;

			var frequencies = this.GetFrequencyValues(SamplingMode.FixedFrequency);
			for (var index = 0; index < amplitudes.Length; index++)
			{
				var angularFrequency = TWO_PI * frequencies[index];
				amplitudes[index] = angularFrequency > 0f
					? amplitudes[index] / (Single) Math.Pow(angularFrequency, integrationCount)
					: 0f;
			}
			return amplitudes;
		}

		private Single[] GetPhaseValues()
		{
			if (!HasMeasurement || !this.HasPhase) return null;

			var integrationCount = this.GetIntegrationCount();
			if (integrationCount == 0) return this.RawValue.Select(value => value.Phase).ToArray();

			var offset = -integrationCount * (Single) Math.PI / 2f;
			return this.RawValue.Select(value => this.CalculatePhase(value.Phase, offset)).ToArray();
		}

		private LantariaPolarValue[] GetPolarValue()
		{
			var amplitudes = this.GetAmplitudeValues();
			var phases = this.GetPhaseValues();
			if (amplitudes == null || phases == null) return null;

			var values = new LantariaPolarValue[amplitudes.Length];
			for (var index = 0; index < values.Length; index++)
			{
				values[index] = new LantariaPolarValue(amplitudes[index], phases[index]);
			}
			return values;
		}

		private LantariaPhasorValue[] GetPhasorValue()
		{
			var amplitudes = this.GetAmplitudeValues();
			var phases = this.GetPhaseValues();
			var frequencies = this.GetFrequencyValues();
			if (amplitudes == null || phases == null || frequencies == null) return null;

			var values = new LantariaPhasorValue[amplitudes.Length];
			for (var index = 0; index < values.Length; index++)
			{
				values[index] = new LantariaPhasorValue(amplitudes[index], phases[index], frequencies[index]);
			}
			return values;
		}

		private LantariaFrequencyLineValue[] GetFrequencyLineValue()
		{
			var amplitudes = this.GetAmplitudeValues();
			var frequencies = this.GetFrequencyValues();
			if (amplitudes == null || frequencies == null) return null;

			var values = new LantariaFrequencyLineValue[amplitudes.Length];
			for (var index = 0; index < values.Length; index++)
			{
				values[index] = new LantariaFrequencyLineValue(amplitudes[index], frequencies[index]);
			}
			return values;
		}
	}
}
