using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Cm
{
  public partial class CmSpectrumDataItem
  {
    private LantariaFrequencyLineValue[] GetFrequencyLineValue()
    {
      if (!HasMeasurement)
      {
        return null;
      }

      var frequencyValues = GetFrequencyValues();
      var lines = new LantariaFrequencyLineValue[_value.Length];
      for (var i = 0; i < lines.Length; ++i)
      {
        lines[i] = new LantariaFrequencyLineValue(_value[i], frequencyValues[i]);
      }
      return lines;
    }
  }
}
