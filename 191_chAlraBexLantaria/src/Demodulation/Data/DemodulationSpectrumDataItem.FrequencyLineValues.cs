using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Demodulation.Data
{
	public partial class DemodulationSpectrumDataItem
	{
		private LantariaFrequencyLineValue[] GetFrequencyLineValues()
		{
			if (!HasMeasurement) return null;
			var frequencyValues = GetFrequencyValuesInAcquisitionSamplingMode();
			var lines = new LantariaFrequencyLineValue[_amplitudeValues.Length];
			for (var sample = 0; sample < lines.Length; sample++)
				lines[sample] = new LantariaFrequencyLineValue(_amplitudeValues[sample], frequencyValues[sample]);
			return lines;
		}
	}
}
