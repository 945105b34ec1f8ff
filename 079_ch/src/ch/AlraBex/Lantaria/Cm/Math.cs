using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Cm
{
  ///<summary>
  /// CM 2.0.
  /// Class of helper methods for CM Math.
  ///</summary>
  public static class Math
  {
    /// <summary>
    /// Gets the peak value of the band defined by ( <paramref name="bandStart" />, <paramref name="bandStop" />).
    /// </summary>
    /// <param name="spectrum">The source spectrum.</param>
    /// <param name="bandStart">The start of the band.</param>
    /// <param name="bandStop">The stop of the band.</param>
    /// <param name="bandSamplingMode">The sampling mode of the independent variable of the band.</param>
    /// <returns>The spectrum peak value of the [<paramref name="bandStart" />, <paramref name="bandStop" />] band.</returns>
    public static Single BandPeak(ILantariaSpectrumDataItem spectrum, Single bandStart, Single bandStop, SamplingMode bandSamplingMode)
    {
      // When the band holds no spectrum lines this returns zero rather than throwing, so an empty
      // band cannot be told apart from a true zero peak.
      if (BandLineIndex(spectrum, bandStart, bandStop, bandSamplingMode, out Int32 startIndex, out Int32 lineCount))
      {
        return BandPeak(spectrum, startIndex, lineCount);
      }

      return 0;
    }

    /// <summary>
    /// Gets the peak value of the band defined by the start index and line count.
    /// </summary>
    /// <param name="spectrum">The spectrum data item for the band peak.</param>
    /// <param name="startIndex">The start index of the band.</param>
    /// <param name="lineCount">The line count of the band.</param>
    /// <returns>The spectrum peak value of the [<paramref name="startIndex" />, <paramref name="startIndex" />+<paramref name="lineCount" />-1] band.</returns>
    public static Single BandPeak(ILantariaSpectrumDataItem spectrum, Int32 startIndex, Int32 lineCount)
    {
      if (startIndex < 0)
      {
        throw new ArgumentOutOfRangeException(nameof(startIndex), $"{nameof(startIndex)} is out of range.");
      }
      if (lineCount <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(lineCount), $"{nameof(lineCount)} is out of range.");
      }

      Single[] valueArray = spectrum.AmplitudeValues;
      if ((startIndex + lineCount) > valueArray.Length)
      {
        throw new ArgumentOutOfRangeException(nameof(lineCount), $"{nameof(startIndex)} and {nameof(lineCount)} are out of {nameof(spectrum)} line count range.");
      }

      // Starting at Single.MinValue lets any amplitude, negative ones included, become the
      // maximum; lineCount above zero ensures at least one line is read.
      Single max = Single.MinValue;

      for (Int32 lineIndex = startIndex; lineIndex < (startIndex + lineCount); lineIndex++)
      {
        max = System.Math.Max(max, valueArray[lineIndex]);
      }

      return max;
    }

    /// <summary>
    /// Gets the frequency of the peak value of the band defined by the start index and line count.
    /// </summary>
    /// <param name="spectrum">The spectrum data item.</param>
    /// <param name="startIndex">The start index of the band.</param>
    /// <param name="lineCount">The line count of the band.</param>
    /// <param name="bandSamplingMode">The sampling mode of the independent variable of the band.</param>
    /// <returns>The spectrum peak value of the [<paramref name="startIndex" />, <paramref name="startIndex" />+<paramref name="lineCount" />-1] band.</returns>
    public static Single BandPeakFrequency(ILantariaSpectrumDataItem spectrum, Int32 startIndex, Int32 lineCount, SamplingMode bandSamplingMode)
    {
      if (startIndex < 0)
      {
        throw new ArgumentOutOfRangeException(nameof(startIndex), $"{nameof(startIndex)} is out of range.");
      }
      if (lineCount <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(lineCount), $"{nameof(lineCount)} is out of range.");
      }

      Single[] valueArray = spectrum.AmplitudeValues;
      if ((startIndex + lineCount) > valueArray.Length)
      {
        throw new ArgumentOutOfRangeException(nameof(lineCount), $"{nameof(startIndex)} and {nameof(lineCount)} are out of {nameof(spectrum)} line count range.");
      }

      Single max = Single.MinValue;
      // Only a value strictly greater replaces the peak, so on ties the lowest line index wins.
      Int32 lineIndex = 0;

      for (Int32 index = startIndex; index < (startIndex + lineCount); index++)
      {
        if (valueArray[index] > max)
        {
          max = valueArray[index];
          lineIndex = index;
        }
      }

      // The absolute line index is converted, so the result is on the scale of the requested band
      // sampling mode.
      return BandLineFrequency(spectrum, lineIndex, bandSamplingMode);
    }

    /// <summary>
    /// Gets the start index of the band in the <paramref name="spectrumDataItem" />.
    /// </summary>
    /// <param name="spectrumDataItem">The spectrum data item.</param>
    /// <param name="bandStart">The start of the band.</param>
    /// <param name="bandStop">The stop of the band.</param>
    /// <param name="bandSamplingMode">The sampling mode of the independent variable of the band.</param>
    /// <param name="startIndex">The start index of the band.</param>
    /// <param name="lineCount">The line count of the band.</param>
    /// <returns><see langword="true" /> if the data item contains measured data for the specified band; otherwise, <see langword="false" />.</returns>
    public static Boolean BandLineIndex(ILantariaSpectrumDataItem spectrumDataItem, Single bandStart, Single bandStop, SamplingMode bandSamplingMode, out Int32 startIndex, out Int32 lineCount)
    {
      if (spectrumDataItem == null)
      {
        throw new ArgumentNullException(nameof(spectrumDataItem));
      }

      if (bandStart > bandStop)
      {
        throw new ArgumentException("The band start must be lower or equal to the band stop.");
      }

      if (!spectrumDataItem.HasMeasurement)
      {
        throw new ArgumentException($"Spectrum data item {nameof(spectrumDataItem)} does not contain measured data.");
      }

      // Band limits are converted into the spectrum's own scale before line indices are computed;
      // a speed of zero would make the division in the Frequency case infinite.
      if (spectrumDataItem.SamplingSettings.Mode != bandSamplingMode)
      {
        if (spectrumDataItem.IsSpeedAvailable)
        {
          Double omegaToF = spectrumDataItem.Speed * 2 * System.Math.PI;
          switch (bandSamplingMode)
          {
            case SamplingMode.FixedFrequency:
              bandStart /= (Single)omegaToF;
              bandStop /= (Single)omegaToF;
              break;

            case SamplingMode.OrderTracked:
              bandStart *= (Single)omegaToF;
              bandStop *= (Single)omegaToF;
              break;

            default:
              throw new NotImplementedException();
          }
        }
        else
        {
          throw new ArgumentException("Speed information is not available.");
        }
      }

      // Spacing between lines; for example a bandwidth of 400 over 800 lines gives 0.5 per line.
      Single lineStepping = spectrumDataItem.SamplingSettings.Bandwidth / spectrumDataItem.Configuration.LineCount;

      // A start lying exactly on a nonzero line is moved one line up, so that line is excluded;
      // with a spacing of 0.5 a start of 10 gives index 21, while 10.2 gives ceiling 20.4, which
      // is 21.
      if (((bandStart / lineStepping) % 1 == 0) && ((bandStart / lineStepping) != 0))
      {
        startIndex = (Int32)((bandStart / lineStepping) + 1);
      }
      else
      {
        // Negative starts are clamped to line 0.
        startIndex = (Int32)System.Math.Max(System.Math.Ceiling(bandStart / lineStepping), 0);
      }
      // The stop line is floored and clamped to the last line; with a spacing of 0.5 a stop of 20
      // gives line 40, so lines 21 to 40 make a count of 20.
      lineCount = (Int32)System.Math.Min(System.Math.Floor(bandStop / lineStepping), spectrumDataItem.LinesCount - 1) - startIndex + 1;

      // False when the band lies wholly above the spectrum or falls between two lines, which gives
      // a count of zero or less.
      return ((lineCount > 0) && ((startIndex + lineCount) <= spectrumDataItem.AmplitudeValues.Length));
    }

    public static Single BandLineFrequency(ILantariaSpectrumDataItem spectrum, Int32 lineIndex, SamplingMode bandSamplingMode)
    {
      if (spectrum == null)
      {
        throw new ArgumentNullException(nameof(spectrum));
      }

      if (lineIndex < 0 || lineIndex >= spectrum.LinesCount)
      {
        throw new ArgumentOutOfRangeException(nameof(lineIndex));
      }

      if (!spectrum.HasMeasurement)
      {
        throw new ArgumentException("The spectrum does not have a measurement! Unable to calculate the band frequency.");
      }

      // Line position on the spectrum's own scale; line 40 of 800 over a bandwidth of 400 gives
      // 20.
      Single frequency = lineIndex * spectrum.SamplingSettings.Bandwidth / spectrum.LinesCount;
      if (spectrum.SamplingSettings.Mode != bandSamplingMode)
      {
        if (spectrum.IsSpeedAvailable)
        {
          // Converting into the band's mode uses the reverse operations of BandLineIndex,
          // multiplying to reach Frequency and dividing to reach AngularVelocity.
          Double omegaToF = spectrum.Speed * 2 * System.Math.PI;

          switch (bandSamplingMode)
          {
            case SamplingMode.FixedFrequency:
              return frequency * (Single)omegaToF;

            case SamplingMode.OrderTracked:
              return frequency / (Single)omegaToF;

            default:
              throw new NotImplementedException();
          }
        }
        else
        {
          throw new ArgumentException("The spectrum does not have the speed information, can not calculate the band frequency!");
        }
      }
      else
      {
        return frequency;
      }
    }
  } //Math
} //ch.AlraBex.Lantaria.Cm
