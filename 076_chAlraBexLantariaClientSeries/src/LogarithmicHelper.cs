using System;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// This class implements methodes converting linear measurement values to logarithmic values
/// </summary>
public static class LogarithmicHelper
{
    public static float GetDecibelValue(float value, float referenceLevel)
    {
        // Zero gives NaN instead of negative infinity; for example 10 against reference 1 gives 20
        // dB.
        return value == 0 ? float.NaN : Convert.ToSingle(20 * Math.Log10(value / referenceLevel));
    }
}
