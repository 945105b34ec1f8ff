using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Linq;


namespace ch.AlraBex.Lantaria.Data.Generic
{
    public partial class GenericSpectrumDataItem
    {
        private float[] GetAmplitudeValues()
        {
            if (!HasMeasurement)
            {
                return null;
            }

            return HasPhase ? _polarValues.Select(v => v.Amplitude).ToArray() : _amplitudeValues;
        }

        private float[] GetPhaseValues()
        {
            if (!HasMeasurement || !HasPhase)
            {
                return null;
            }

            return _polarValues.Select(v => v.Phase).ToArray();
        }

        private LantariaFrequencyLineValue[] GetFrequencyLineValues()
        {
            if (!HasMeasurement)
            {
                return null;
            }

            var amplitudeValues = GetAmplitudeValues();
            var frequencyValues = GetFrequencyValuesInAcquisitionSamplingMode();
            var values = new LantariaFrequencyLineValue[amplitudeValues.Length];
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = new LantariaFrequencyLineValue(amplitudeValues[i], frequencyValues[i]);
            }

            return values;
        }

        private LantariaPhasorValue[] GetPhasorValues()
        {
            if (!HasMeasurement || !HasPhase)
            {
                return null;
            }

            var frequencyValues = GetFrequencyValuesInAcquisitionSamplingMode();
            var values = new LantariaPhasorValue[_polarValues.Length];
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = new LantariaPhasorValue(_polarValues[i].Amplitude, _polarValues[i].Phase, frequencyValues[i]);
            }

            return values;
        }
    }
}
