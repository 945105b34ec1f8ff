using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Dms
{
	public sealed partial class DmsSpectrumDataItem
	{
		private LantariaPolarValue[] GetPolarValue()
		{
			if (this.HasMeasurement == false)
			{
				return null;
			}
			return this.RawValue;
		}

		private float[] GetAmplitudeValues()
		{
			return this.GetPolarValue()?.Select(v => v.Amplitude).ToArray();
		}

		private float[] GetPhaseValues()
		{
			return this.GetPolarValue()?.Select(v => v.Phase).ToArray();
		}

		private LantariaFrequencyLineValue[] GetFrequencyLineValue()
		{
			LantariaPolarValue[] values = this.GetPolarValue();
			if (values == null)
			{
				return null;
			}
			float[] frequencies = this.GetFrequencyValues();
			return values.Select((v, i) => new LantariaFrequencyLineValue(v.Amplitude, frequencies[i])).ToArray();
		}

		private LantariaPhasorValue[] GetPhasorValue()
		{
			LantariaPolarValue[] values = this.GetPolarValue();
			if (values == null)
			{
				return null;
			}
			float[] frequencies = this.GetFrequencyValues();
			return values.Select((v, i) => new LantariaPhasorValue(v.Amplitude, v.Phase, frequencies[i])).ToArray();
		}
	}
}
