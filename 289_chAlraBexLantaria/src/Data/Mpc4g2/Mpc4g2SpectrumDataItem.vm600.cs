using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
  public sealed partial class Mpc4g2SpectrumDataItem
  {
    private float[] GetAmplitudeValues()
    {
      if (!HasMeasurement)
      {
        return null;
      }

      return RawValue.Select(value => value.Amplitude).ToArray();
    }

    private float[] GetPhaseValues()
    {
      if (!HasMeasurement)
      {
        return null;
      }

      return RawValue.Select(value => CalculatePhase(value.Phase, 0f)).ToArray();
    }

    private LantariaPolarValue[] GetPolarValue()
    {
      float[] amplitudes = GetAmplitudeValues();
      float[] phases = GetPhaseValues();
      if (amplitudes == null || phases == null)
      {
        return null;
      }

      LantariaPolarValue[] values = new LantariaPolarValue[amplitudes.Length];
      for (int index = 0; index < values.Length; index++)
      {
        values[index] = new LantariaPolarValue(amplitudes[index], phases[index]);
      }
      return values;
    }

    private LantariaPhasorValue[] GetPhasorValue()
    {
      float[] amplitudes = GetAmplitudeValues();
      float[] phases = GetPhaseValues();
      float[] frequencies = GetFrequencyValues();
      if (amplitudes == null || phases == null || frequencies == null)
      {
        return null;
      }

      LantariaPhasorValue[] values = new LantariaPhasorValue[amplitudes.Length];
      for (int index = 0; index < values.Length; index++)
      {
        values[index] = new LantariaPhasorValue(amplitudes[index], phases[index], frequencies[index]);
      }
      return values;
    }

    private LantariaFrequencyLineValue[] GetFrequencyLineValue()
    {
      float[] amplitudes = GetAmplitudeValues();
      float[] frequencies = GetFrequencyValues();
      if (amplitudes == null || frequencies == null)
      {
        return null;
      }

      LantariaFrequencyLineValue[] values = new LantariaFrequencyLineValue[amplitudes.Length];
      for (int index = 0; index < values.Length; index++)
      {
        values[index] = new LantariaFrequencyLineValue(amplitudes[index], frequencies[index]);
      }
      return values;
    }
  }
}
