using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Common.Configuration.Extensions;

/// <summary>
/// Simplify retrieving the value of the current data item
/// </summary>
public static class DataItemExtension
{
    /// <summary>
    /// Get the amplitude value
    /// </summary>
    /// <param name="item">Current data item</param>
    /// <returns>The amplitude value</returns>
    /// <exception cref="NotSupportedException">Thrown when an amplitude isn't handled by the data item</exception>
    public static float GetAmplitude(this ILantariaDataItem item)
    {
        // GetAmplitude and TryGetAmplitude share one list of data types. A type added to
        // TryGetAmplitude is picked up here with no change, and any type left out throws instead
        // of returning 0f.
        if (item.TryGetAmplitude(out var result))
        {
            return result;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Try to get the amplitude value
    /// </summary>
    /// <param name="item">Current data item</param>
    /// <param name="value">The amplitude value, 0f when isn't a parameter of the data type</param>
    /// <returns><see langword="true"/> when an amplitude is available, otherwise <see langword="false"/></returns>
    public static bool TryGetAmplitude(this ILantariaDataItem item, out float value)
    {
        // The cast in each branch is chosen from DataType alone. An item whose DataType does not
        // match its real interface fails with InvalidCastException, not with a false return.
        if (item.DataType == DataType.Scalar)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            value = ((ILantariaScalarDataItem)item).Value;
        }
        else if (item.DataType is DataType.Vector or DataType.Cartesian)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            value = ((ILantariaVectorDataItem)item).Value.Amplitude;
        }
        else if (item.DataType == DataType.Phasor)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            value = ((ILantariaPhasorDataItem)item).Value.Amplitude;
        }
        else if (item.DataType == DataType.FrequencyLine)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            value = ((ILantariaFrequencyLineDataItem)item).Value.Amplitude;
        }
        else if (item.DataType == DataType.WaveformPoint)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            value = ((LantariaWaveformPointDataItem)item).Value;
        }
        else
        {
            // Zero is only a placeholder for the out parameter. Callers must check the return
            // value, because a real amplitude of 0f looks the same.
            value = 0f;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Get the frequency value
    /// </summary>
    /// <param name="item">Current data item</param>
    /// <returns>The frequency value</returns>
    /// <exception cref="NotSupportedException">Thrown when a frequency isn't handled by the data item</exception>
    public static float GetFrequency(this ILantariaDataItem item)
    {
        if (item.TryGetFrequency(out var result))
        {
            return result;
        }

        throw new NotSupportedException();
    }

    /// <summary>
    /// Try to get the frequency value
    /// </summary>
    /// <param name="item">Current data item</param>
    /// <param name="value">The frequency value, 0f when isn't a parameter of the data type</param>
    /// <returns><see langword="true"/> when a frequency is available, otherwise <see langword="false"/></returns>
    public static bool TryGetFrequency(this ILantariaDataItem item, out float value)
    {
        // Only Phasor and FrequencyLine carry a frequency. Vector, Cartesian, Scalar and
        // WaveformPoint return false here, even though they do give an amplitude.
        switch (item.DataType)
        {
            case DataType.Phasor:
                value = ((ILantariaPhasorDataItem) item).Value.Frequency;
                break;
            case DataType.FrequencyLine:
                value = ((ILantariaFrequencyLineDataItem) item).Value.Frequency;
                break;
            default:
                value = 0f;
                return false;
        }

        return true;
    }

    /// <summary>
    /// Try to get the phase value
    /// </summary>
    /// <param name="dataItem">Current data item</param>
    /// <param name="value">The phase value, 0f when isn't a parameter of the data type</param>
    /// <returns><see langword="true"/> when a phase is available, otherwise <see langword="false"/></returns>
    public static bool TryGetPhase(this ILantariaDataItem dataItem, out float value)
    {
        // Phase is read from Phasor and Vector only. Cartesian shares its amplitude branch with
        // Vector but has no phase here, so it returns false.
        if (dataItem.DataType == DataType.Phasor)
        {
            value = ((ILantariaPhasorDataItem)dataItem).Value.Phase;
            return true;
        }

        if (dataItem.DataType == DataType.Vector)
        {
            value = ((ILantariaVectorDataItem)dataItem).Value.Phase;
            return true;
        }
        
        // Same placeholder rule as the amplitude: 0f with false means there is no phase, not a
        // phase of zero.
        value = 0f;
        return false;
    }
}
