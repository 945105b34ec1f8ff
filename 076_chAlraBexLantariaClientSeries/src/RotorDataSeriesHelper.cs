using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides helper methods for rotor data series initialization and value conversion.
/// </summary>
/// <remarks>
/// This class centralizes the retrieval of rotor data series values, including amplitude, revolution,
/// angle, pole, and duration values, with appropriate conversions and handling for different sampling modes.
/// </remarks>
public static class RotorDataSeriesHelper
{
    /// <summary>
    /// Gets the amplitude values from the specified rotor data item in the specified dimension.
    /// Both the display values and the FSD values are provided.
    /// </summary>
    /// <param name="dataItem">The rotor data item containing the amplitude measurement values.</param>
    /// <param name="amplitudeDimension">The series dimension for the amplitude values, used for unit conversion.</param>
    /// <param name="amplitudeValues">When this method returns, contains the amplitude values converted to the specified dimension's units. This parameter is passed uninitialized.</param>
    /// <param name="amplitudeFsdValues">When this method returns, contains the full-scale display (FSD) values for the amplitude measurements. This parameter is passed uninitialized.</param>
    public static void GetAmplitudeValues(ILantariaRotorDataItem dataItem, ISeriesDimensionFloat amplitudeDimension, out float[] amplitudeValues, out float[] amplitudeFsdValues)
    {
        // The amplitude source is the min-gap series, converted from the preferred rectifier into
        // the dimension's unit.
        IRotorDataEntity rotorDataEntity = dataItem.Configuration;
        float[] rawValues = dataItem.MinGapValues;
        Rectifier preferredRectifier = rotorDataEntity.PreferredRectifier;
        amplitudeValues = amplitudeDimension.ConvertValues(rawValues, preferredRectifier).ToArray();

        //Ensure the array is a simple float[]
        amplitudeValues = [.. amplitudeValues];

        // The fsd array is sized from the raw values, so it is index-aligned with amplitudeValues
        // only if ConvertValues keeps the element count.
        int length = rawValues.Length;
        amplitudeFsdValues = new float[length];

        unsafe
        {
            // Both arrays are pinned for the duration of the loop. The loop relies on
            // amplitudeFsdValues having exactly rawValues.Length elements.
            fixed (float* pMinGapValues = rawValues)
            fixed (float* pAmplitudeFsdValues = amplitudeFsdValues)
            {
                float* srcPtr = pMinGapValues;
                float* dstPtr = pAmplitudeFsdValues;
                for (int i = 0; i < length; i++)
                {
                    *dstPtr = amplitudeDimension.ComputeFsdValueFromRawValue(*srcPtr);
                    srcPtr++;
                    dstPtr++;
                }
            }
        }
    }

    /// <summary>
    /// Gets the time values (durations) from the rotor data item.
    /// </summary>
    /// <param name="dataItem">The rotor data item.</param>
    /// <param name="durationUnit">The unit to which the duration values should be converted.</param>
    /// <returns>Duration values in the requested unit, or NaN values if duration is not available.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the data item is <see langword="null"/>.</exception>
    public static float[] GetDurationValues(ILantariaRotorDataItem dataItem, Unit durationUnit)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(nameof(dataItem));
        }

        // When no time values exist, the result is an empty array rather than NaNs.
        if (dataItem.TimeValues == null)
        {
            return [];
        }

        // Duration is the native axis in slow sampling mode; otherwise it can only be derived when
        // speed is available. Without either, one NaN is produced per min-gap value.
        bool isDurationAvailable = dataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency || dataItem.IsSpeedAvailable;
        return isDurationAvailable ? dataItem.GetTimeValues(SamplingMode.FixedFrequency).Select<float, float>(durationUnit.ConvertFromReference).ToArray() : GetInitializedArray(dataItem.MinGapValues.Length, float.NaN);
    }

    /// <summary>
    /// Gets the step boundary time values (durations) from the rotor data item.
    /// </summary>
    /// <param name="dataItem">The rotor data item.</param>
    /// <param name="durationUnit">The unit to which the duration values should be converted.</param>
    /// <returns>Duration values in the requested unit, or NaN values if duration is not available.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the data item is <see langword="null"/>.</exception>
    public static float[] GetStepBoundaryDurationValues(ILantariaRotorDataItem dataItem, Unit durationUnit)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(nameof(dataItem));
        }

        if (dataItem.TimeValues == null)
        {
            return [];
        }

        bool isDurationAvailable = dataItem.SamplingSettings.Mode == SamplingMode.FixedFrequency || dataItem.IsSpeedAvailable;
        // Step boundaries have one entry more than samples, for example 10 samples give 11
        // boundaries, hence the Length + 1 NaN fallback.
        return isDurationAvailable ? dataItem.GetStepBoundaryTimeValues(SamplingMode.FixedFrequency).Select<float, float>(durationUnit.ConvertFromReference).ToArray() : GetInitializedArray(dataItem.MinGapValues.Length + 1, float.NaN);
    }

    /// <summary>
    /// Gets the revolution values from the rotor data item.
    /// </summary>
    /// <param name="dataItem">The rotor data item.</param>
    /// <returns>Revolution values or NaN values if revolutions are not available.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the data item is <see langword="null"/>.</exception>
    public static float[] GetRevolutionValues(ILantariaRotorDataItem dataItem)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(nameof(dataItem));
        }

        // This checks TimeValues, not StepBoundaryTimeValues, for emptiness.
        if (dataItem.TimeValues == null)
        {
            return [];
        }

        // Revolutions are native in fast sampling mode; in slow mode they need speed to be
        // derived.
        bool isRevAvailable = dataItem.SamplingSettings.Mode == SamplingMode.OrderTracked || dataItem.IsSpeedAvailable;
        return isRevAvailable ? dataItem.GetTimeValues(SamplingMode.OrderTracked).ToArray() : GetInitializedArray(dataItem.MinGapValues.Length, float.NaN);
    }

    /// <summary>
    /// Gets the step boundary revolution values from the rotor data item.
    /// </summary>
    /// <param name="dataItem">The rotor data item.</param>
    /// <returns>Revolution values or NaN values if revolutions are not available.</returns>
    /// <exception cref="ArgumentNullException">Thrown if the data item is <see langword="null"/>.</exception>
    public static float[] GetStepBoundaryRevolutionValues(ILantariaRotorDataItem dataItem)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(nameof(dataItem));
        }

        if (dataItem.StepBoundaryTimeValues == null)
        {
            return [];
        }

        bool isRevAvailable = dataItem.SamplingSettings.Mode == SamplingMode.OrderTracked || dataItem.IsSpeedAvailable;
        // There is one boundary more than samples, matching the step boundary duration fallback.
        return isRevAvailable ? dataItem.GetStepBoundaryTimeValues(SamplingMode.OrderTracked).ToArray() : GetInitializedArray(dataItem.MinGapValues.Length + 1, float.NaN);
    }

    /// <summary>
    /// Gets the pole values from the rotor data item.
    /// </summary>
    /// <param name="dataItem">The rotor data item.</param>
    /// <returns>Pole values or NaN values if poles are not available.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the data item is <see langword="null"/>.</exception>
    public static float[] GetPoleValues(ILantariaRotorDataItem dataItem)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(nameof(dataItem));
        }

        if (dataItem.PoleValues == null)
        {
            return [];
        }

        // Poles follow the fast-mode rule, like revolutions and angles.
        bool isPoleAvailable = dataItem.SamplingSettings.Mode == SamplingMode.OrderTracked || dataItem.IsSpeedAvailable;

        // The NaN fallback has the length of PoleValues, so it stays index-aligned with the pole
        // data.
        return isPoleAvailable ? dataItem.PoleValues.Select<int, float>(i => i).ToArray() : GetInitializedArray(dataItem.PoleValues.Length, float.NaN);
    }

    /// <summary>
    /// Gets the angle values from the rotor data item.
    /// </summary>
    /// <param name="dataItem">The rotor data item.</param>
    /// <param name="angleDimension">The series dimension for angle values.</param>
    /// <returns>Angle values converted according to the axis convention, or NaN values if angles are not available.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the data item is <see langword="null"/> or when the angle dimension is <see langword="null"/>.</exception>
    public static float[] GetAngleValues(ILantariaRotorDataItem dataItem, ISeriesDimensionFloat angleDimension)
    {
        if (dataItem == null)
        {
            throw new ArgumentNullException(nameof(dataItem));
        }

        if (angleDimension == null)
        {
            throw new ArgumentNullException(nameof(angleDimension));
        }

        // There is no null check on AngleValues here, unlike the other getters.
        bool isAngleAvailable = dataItem.SamplingSettings.Mode == SamplingMode.OrderTracked || dataItem.IsSpeedAvailable;

        // Values go from the reference unit to the dimension unit first; the axis convention is
        // then applied in that unit.
        return isAngleAvailable ? dataItem.AngleValues.Select<float, float>(x => angleDimension.Unit.ConvertFromReference(x)).Select<float, float>(x => angleDimension.AngleConvention.ConvertFromReference(angleDimension.Unit, x)).ToArray() : GetInitializedArray(dataItem.AngleValues.Length, float.NaN);
    }

    /// <summary>
    /// Creates an array initialized with the specified value.
    /// </summary>
    /// <typeparam name="T">The type of elements in the array.</typeparam>
    /// <param name="arrayLength">The length of the array to create.</param>
    /// <param name="defaultValue">The value to initialize all elements with.</param>
    /// <returns>A new array of the specified length with all elements set to the default value.</returns>
    private static T[] GetInitializedArray<T>(int arrayLength, T defaultValue)
    {
        return Enumerable.Repeat<T>(defaultValue, arrayLength).ToArray();
    }
}
