using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    public sealed partial class XmxSpectrumDataItem
    {
        private float[] GetAmplitudeValues()
        {
            if (!HasMeasurement)
                return null;
            float[] amplitudes = HasPhase ? RawValue.Select(value => value.Amplitude).ToArray() : AmplitudeRawValue.ToArray();
            int integrationCount = _configuration != null ? _configuration.IntegrationCount : 0;
            if (integrationCount == 0)
                return amplitudes;
            if (!CanCalculateIntegratedAmplitudes() || !CanGetFrequencyValues(SamplingMode.FixedFrequency))
                return null;
            float[] frequencies = GetFrequencyValues(SamplingMode.FixedFrequency);
            for (int index = 0; index < amplitudes.Length; index++)
            {
                float angularFrequency = TWO_PI * frequencies[index];
                amplitudes[index] = angularFrequency > 0f ? amplitudes[index] / (float)Math.Pow(angularFrequency, integrationCount) : 0f;
            }
            return amplitudes;
        }

        private float[] GetPhaseValues()
        {
            if (!HasMeasurement || !HasPhase)
                return null;
            int integrationCount = _configuration != null ? _configuration.IntegrationCount : 0;
            if (integrationCount == 0)
                return RawValue.Select(value => value.Phase).ToArray();
            float offset = -integrationCount * (float)Math.PI / 2f;
            return RawValue.Select(value => CalculatePhase(value.Phase, offset)).ToArray();
        }

        private LantariaPolarValue[] GetPolarValue()
        {
            float[] amplitudes = GetAmplitudeValues();
            float[] phases = GetPhaseValues();
            if (amplitudes == null || phases == null)
                return null;
            LantariaPolarValue[] values = new LantariaPolarValue[amplitudes.Length];
            for (int index = 0; index < values.Length; index++)
                values[index] = new LantariaPolarValue(amplitudes[index], phases[index]);
            return values;
        }

        private LantariaPhasorValue[] GetPhasorValue()
        {
            float[] amplitudes = GetAmplitudeValues();
            float[] phases = GetPhaseValues();
            float[] frequencies = GetFrequencyValues();
            if (amplitudes == null || phases == null || frequencies == null)
                return null;
            LantariaPhasorValue[] values = new LantariaPhasorValue[amplitudes.Length];
            for (int index = 0; index < values.Length; index++)
                values[index] = new LantariaPhasorValue(amplitudes[index], phases[index], frequencies[index]);
            return values;
        }

        private LantariaFrequencyLineValue[] GetFrequencyLineValue()
        {
            float[] amplitudes = GetAmplitudeValues();
            float[] frequencies = GetFrequencyValues();
            if (amplitudes == null || frequencies == null)
                return null;
            LantariaFrequencyLineValue[] values = new LantariaFrequencyLineValue[amplitudes.Length];
            for (int index = 0; index < values.Length; index++)
                values[index] = new LantariaFrequencyLineValue(amplitudes[index], frequencies[index]);
            return values;
        }
    }
}
