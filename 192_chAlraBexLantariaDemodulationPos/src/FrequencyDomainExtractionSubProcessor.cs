/*
 * Turns one demodulation spectrum into a single scalar value, chosen by the domain parameters of
 * an extraction entity: a sum over harmonics with sidebands, a single frequency, a frequency band,
 * or the highest peak in a band, the middle two optionally inverted. The public Try method
 * dispatches on the parameter type to one Create method. Each Create method resolves the
 * configured frequencies to Hz, scaling orders by the spectrum's speed, and computes a value from
 * the spectrum lines. It then converts that value with the configured rectifier and wraps it with
 * the spectrum's timestamp, flags and speed. A missing speed or a spectrum without fixed-frequency
 * values gives 0 and a replacement flag rather than an exception, and the window type picked at
 * construction drives the amplitude-to-energy correction applied to every RMS result.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;
using JalraVik;
using JalraVik.Units;
using Zalveria.Signal;
using Zalveria.Signal.Units;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing;

public class FrequencyDomainExtractionSubProcessor
{
  /// <summary>
  /// Undefined falls back to a Hanning window; the window type is used only to compute the
  /// amplitude-to-energy correction factor.
  /// </summary>
  public FrequencyDomainExtractionSubProcessor(DemodulationWindowType windowType)
  {
    _windowType = windowType == DemodulationWindowType.Undefined
      ? TSignalWindowType.wtHanning
      : windowType.ToTSignalWindowType();
  }

  /// <summary>
  /// Returns false with a null item when the parameters match no case, including band parameters
  /// whose calculation method is neither Band nor HighestPeak; any exception from the Create
  /// methods, such as an unknown unit group, propagates to the caller.
  /// </summary>
  public bool TryCreateDemodulationFrequencyExtraction(DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
  DemodulationSpectrumDataItem demodulationSpectrumDataItem, out DemodulationScalarDataItem? demodulationScalarDataItem)
  {
    switch (demodulationScalarDataEntity.DomainParameters)
    {
      // Harmonics parameters carry no inversion, so only the single-frequency and band cases pass
      // IsInverted on.
      case FrequencyDomainHarmonicsParameters:
        demodulationScalarDataItem =
          CreateDemodulationFrequencyHarmonicsExtraction(demodulationScalarDataEntity, demodulationSpectrumDataItem);
        return true;
      case FrequencyDomainFrequencyParameters frequencyParameters:
        demodulationScalarDataItem =
          CreateDemodulationFrequencySingleFrequencyExtraction(demodulationScalarDataEntity,
            demodulationSpectrumDataItem, frequencyParameters.IsInverted);
        return true;
      // The property patterns split band parameters by calculation method, so one parameter type
      // reaches two different computations.
      case FrequencyDomainBandsParameters { CalculationMethod: FrequencyDomainCalculationMethod.Band } bandsParameters:
        demodulationScalarDataItem =
          CreateDemodulationFrequencyBandExtraction(demodulationScalarDataEntity, demodulationSpectrumDataItem,
            bandsParameters.IsInverted);
        return true;
      case FrequencyDomainBandsParameters { CalculationMethod: FrequencyDomainCalculationMethod.HighestPeak }:
        demodulationScalarDataItem =
          CreateDemodulationFrequencyHighestPeakExtraction(demodulationScalarDataEntity, demodulationSpectrumDataItem);
        return true;
      default:
        demodulationScalarDataItem = null;
        return false;
    }
  }

  private DemodulationScalarDataItem CreateDemodulationFrequencyHarmonicsExtraction(DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
    DemodulationSpectrumDataItem spectrumDataItem)
  {
    // Repeats the type check made by the dispatcher so the typed parameters can be read; through
    // TryCreateDemodulationFrequencyExtraction this throw is not reached.
    if (demodulationScalarDataEntity.DomainParameters is not FrequencyDomainHarmonicsParameters parameters)
    {
      throw new ArgumentException("Parameters is not FrequencyDomainHarmonicsParameters");
    }

    ComputeFrequencyHarmonicsExtractionValueRms(parameters.MainFrequency, parameters.SideBands,
      parameters.SideBandsAt, parameters.Harmonics, spectrumDataItem, out var extractedValue, out var dataFlags);

    // The computed value is an RMS over several lines, so it is converted from the band RMS base
    // to the configured rectifier.
    extractedValue = SystemRectifierProvider.FrequencyDomain.BandRms.Rms.ConvertTo(parameters.Rectifier, extractedValue);

    return new DemodulationScalarDataItem(demodulationScalarDataEntity, spectrumDataItem.TimeStamp, extractedValue,
      dataFlags, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null);
  }

  private DemodulationScalarDataItem CreateDemodulationFrequencySingleFrequencyExtraction(DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
    DemodulationSpectrumDataItem spectrumDataItem, bool isInverted)
  {
    if (demodulationScalarDataEntity.DomainParameters is not FrequencyDomainFrequencyParameters parameters)
    {
      throw new ArgumentException("Parameters is not FrequencyDomainSingleParameters");
    }

    ComputeSingleFrequencyExtractionValueRms(parameters.Frequency, spectrumDataItem, isInverted,
    out var extractedValue, out var dataFlags);

    // The inverted value spans the spectrum outside the frequency and is converted from the
    // BandRms base, while the non-inverted value, taken around one line, is converted from the
    // LinePeak base.
    extractedValue = isInverted
    ? SystemRectifierProvider.FrequencyDomain.BandRms.Rms.ConvertTo(parameters.Rectifier, extractedValue)
    : SystemRectifierProvider.FrequencyDomain.LinePeak.Rms.ConvertTo(parameters.Rectifier, extractedValue);

    return new DemodulationScalarDataItem(demodulationScalarDataEntity, spectrumDataItem.TimeStamp, extractedValue,
      dataFlags, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null);
  }

  private DemodulationScalarDataItem CreateDemodulationFrequencyBandExtraction(DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
    DemodulationSpectrumDataItem spectrumDataItem, bool isInverted)
  {
    if (demodulationScalarDataEntity.DomainParameters is not FrequencyDomainBandsParameters parameters)
    {
      throw new ArgumentException("Parameters is not FrequencyDomainBandsParameters");
    }

    // Guards against band parameters with another method, since this computation sums lines
    // instead of picking a peak.
    if (parameters.CalculationMethod != FrequencyDomainCalculationMethod.Band)
    {
      throw new NotSupportedException("Parameters CalculationMethod is not Bands");
    }

    ComputeFrequencyBandsExtractionValueRms(parameters.BandRange.MinimumPhysicalValue,
    parameters.BandRange.MaximumPhysicalValue, spectrumDataItem, isInverted, out var extractedValue, out var dataFlags);

    extractedValue = SystemRectifierProvider.FrequencyDomain.BandRms.Rms.ConvertTo(parameters.Rectifier, extractedValue);

    return new DemodulationScalarDataItem(demodulationScalarDataEntity, spectrumDataItem.TimeStamp, extractedValue,
      dataFlags, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null);
  }

  private static DemodulationScalarDataItem CreateDemodulationFrequencyHighestPeakExtraction(DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
    DemodulationSpectrumDataItem spectrumDataItem)
  {
    if (demodulationScalarDataEntity.DomainParameters is not FrequencyDomainBandsParameters parameters)
    {
      throw new ArgumentException("Parameters is not FrequencyDomainBandsParameters");
    }

    if (parameters.CalculationMethod != FrequencyDomainCalculationMethod.HighestPeak)
    {
      throw new NotSupportedException("Parameters CalculationMethod is not Peak");
    }

    ComputeFrequencyHighestPeakExtractionValue(parameters.BandRange.MinimumPhysicalValue,
      parameters.BandRange.MaximumPhysicalValue, spectrumDataItem, out var extractedValue, out var dataFlags);

    // The highest-peak value is a raw amplitude with no window correction, so it is converted from
    // the LinePeak peak base instead of an RMS base.
    extractedValue = SystemRectifierProvider.FrequencyDomain.LinePeak.Peak.ConvertTo(parameters.Rectifier, extractedValue);

    return new DemodulationScalarDataItem(demodulationScalarDataEntity, spectrumDataItem.TimeStamp, extractedValue,
      dataFlags, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null);
  }

  /// <summary>
  /// Flags start as the spectrum's own flags; on failure they are replaced by one flag, not
  /// combined with it.
  /// </summary>
  private void ComputeSingleFrequencyExtractionValueRms(PhysicalValue frequency,
    DemodulationSpectrumDataItem spectrumDataItem, bool isInverted, out float value, out DemodulationDataFlags dataFlags)
  {
    dataFlags = spectrumDataItem.DataFlags;

    // The speed is passed only when the spectrum reports it as available, so an order-based
    // frequency without speed fails here.
    if (!TryGetFrequencyValueInHz(frequency, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null,
      out var frequencyValues))
    {
      value = 0f;
      // A frequency that cannot be resolved to Hz, such as orders without a positive speed, yields
      // 0 with this flag.
      dataFlags = DemodulationDataFlags.FrequencyValueIsHardCoded;
      return;
    }

    if (!TryComputeSingleFrequencyValueInRms(spectrumDataItem, frequencyValues, isInverted, out value))
    {
      value = 0f;
      // A spectrum without a fixed-frequency axis, or an exception while summing inverted lines,
      // yields 0 with this flag.
      dataFlags = DemodulationDataFlags.SpectrumIsNotHighEnoughResolution;
    }
  }

  private void ComputeFrequencyHarmonicsExtractionValueRms(PhysicalValue mainFrequency, int sideBands,
    PhysicalValue sideBandsAt, int harmonics, DemodulationSpectrumDataItem spectrumDataItem,
    out float value, out DemodulationDataFlags dataFlags)
  {
    dataFlags = spectrumDataItem.DataFlags;

    // Stays 0 when no sidebands are requested, and the short-circuit then skips resolving
    // sideBandsAt, so a missing speed only fails the harmonics when sidebands are asked for.
    float sideBandsFrequencyValue = 0f;
    if (TryGetFrequencyValueInHz(mainFrequency, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null,
      out var mainFrequencyValue) &&
        (sideBands <= 0 || TryGetFrequencyValueInHz(sideBandsAt,
        spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null, out sideBandsFrequencyValue)))
    {
      if (!TryComputeHarmonicsSumValueInRms(spectrumDataItem, mainFrequencyValue, harmonics, sideBands, sideBandsFrequencyValue, out value))
      {
        value = 0f;
        dataFlags = DemodulationDataFlags.SpectrumIsNotHighEnoughResolution;
      }
    }
    else
    {
      value = 0f;
      dataFlags = DemodulationDataFlags.FrequencyValueIsHardCoded;
    }
  }

  private void ComputeFrequencyBandsExtractionValueRms(PhysicalValue minFrequency, PhysicalValue maxFrequency,
    DemodulationSpectrumDataItem spectrumDataItem, bool isInverted, out float value, out DemodulationDataFlags dataFlags)
  {
    dataFlags = spectrumDataItem.DataFlags;

    // Both band edges must resolve; if either fails the whole band yields 0 and
    // FrequencyValueIsHardCoded.
    if (TryGetFrequencyValueInHz(minFrequency, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null,
      out var minFrequencyValue) &&
        TryGetFrequencyValueInHz(maxFrequency, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null,
          out var maxFrequencyValue))
    {
      if (!TryComputeFrequencyBandSumValueInRms(spectrumDataItem, minFrequencyValue, maxFrequencyValue, isInverted, out value))
      {
        value = 0f;
        dataFlags = DemodulationDataFlags.SpectrumIsNotHighEnoughResolution;
      }
    }
    else
    {
      value = 0f;
      dataFlags = DemodulationDataFlags.FrequencyValueIsHardCoded;
    }
  }

  private static void ComputeFrequencyHighestPeakExtractionValue(PhysicalValue minFrequency, PhysicalValue maxFrequency,
    DemodulationSpectrumDataItem spectrumDataItem, out float value, out DemodulationDataFlags dataFlags)
  {
    dataFlags = spectrumDataItem.DataFlags;

    if (TryGetFrequencyValueInHz(minFrequency, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null,
      out var minFrequencyValue) &&
      TryGetFrequencyValueInHz(maxFrequency, spectrumDataItem.IsSpeedAvailable ? spectrumDataItem.Speed : null,
        out var maxFrequencyValue))
    {
      if (!TryComputeHighestPeakValue(spectrumDataItem, minFrequencyValue, maxFrequencyValue, out value))
      {
        value = 0f;
        dataFlags = DemodulationDataFlags.SpectrumIsNotHighEnoughResolution;
      }
    }
    else
    {
      value = 0f;
      dataFlags = DemodulationDataFlags.FrequencyValueIsHardCoded;
    }
  }

  /// <summary>
  /// Sums the energy of the harmonics 1 to harmonics of the main frequency, each taken with its
  /// sidebands, then takes the square root and applies the window correction. For 50 Hz, 3
  /// harmonics and a last line at 120 Hz, only 50 and 100 Hz count; RMS values 3 and 4 give sqrt(9
  /// + 16) = 5 before correction. With harmonics at zero or below the loop does nothing and the
  /// result is 0 with true.
  /// </summary>
  private bool TryComputeHarmonicsSumValueInRms(ILantariaSpectrumDataItem spectrumDataItem,
    float mainFrequencyInHz, int harmonics, int sideBands, float sideBandsDeltaInHz, out float extractedValue)
  {
    _logger.Debug($"mainFrequencyInHz={mainFrequencyInHz}, harmonics={harmonics}, sideBands={sideBands}, sideBandsDeltaInHz={sideBandsDeltaInHz}");

    // Without fixed-frequency values there is no axis to locate lines on, so the caller flags the
    // spectrum as not high enough resolution.
    if (!spectrumDataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
    {
      extractedValue = 0f;
      return false;
    }

    var frequencyValues = spectrumDataItem.GetFrequencyValues(SamplingMode.FixedFrequency);
    var amplitudeValues = spectrumDataItem.AmplitudeValues;

    var extractedRmsSum = 0d;

    // The native vector is loaded with the amplitudes once for all harmonics and freed in the
    // finally block even if a lookup throws.
    MtxVec.CreateIt(out TVec amplitudeValuesVec);
    try
    {
      amplitudeValuesVec.SetSingle(false, amplitudeValues);

      for (int harmonicFactor = 1; harmonicFactor <= harmonics; harmonicFactor++)
      {
        var harmonicFrequency = mainFrequencyInHz * harmonicFactor;
        // Harmonics above the highest frequency line are skipped rather than clipped to the last
        // line.
        if (harmonicFrequency > frequencyValues.Last())
        {
          continue;
        }

        var harmonicRms = GetRmsWithSideBandsAndBins(harmonicFrequency, frequencyValues, amplitudeValuesVec,
          sideBands, sideBandsDeltaInHz);

        _logger.Debug($"harmonic[{harmonicFactor}] at {harmonicFrequency} hz={harmonicRms}");

        // Squares are summed so that the harmonics combine as energy; the square root is taken
        // after the loop.
        extractedRmsSum += Math.Pow(harmonicRms, 2);
      }
    }
    finally
    {
      MtxVec.FreeIt(ref amplitudeValuesVec);
    }

    extractedValue = (float)Math.Sqrt(extractedRmsSum);

    // Any potential noise is spread around the bin where the peak is found.
    // But by using the peak as source for RMS, if there is a side bin amplitude bigger than the peak itself,
    // we would take for the RMS the right peak amplitude and the wrong noise amplitude.
    // We want the added noise in the RMS and to remove the crest factor on the RMS.
    // We therefore use the energy computation (or PSD?).

    var correctionFactor = SignalProcessing.SignalProcessing.ComputeAmplitudeToEnergyCorrectionFactor(_windowType, frequencyValues.Length);
    _logger.Debug($"correctionFactor={correctionFactor}");
    // The factor depends on the window type and the number of frequency lines and turns the summed
    // amplitudes into an energy-based RMS.
    extractedValue *= correctionFactor;
    _logger.Debug($"extractedValue={extractedValue}");

    return true;
  }

  /// <summary>
  /// Non-inverted, this is the harmonics sum with one harmonic and no sidebands, that is the RMS of
  /// the bins within two lines of the nearest line. Inverted, it is the RMS of the lines below and
  /// above that bin window, combined in quadrature. For 1000 lines and a nearest index of 100, the
  /// ranges run from 0 to 98 and from 102 to 999.
  /// </summary>
  private bool TryComputeSingleFrequencyValueInRms(ILantariaSpectrumDataItem spectrumDataItem,
    float frequencyHz, bool isInverted, out float extractedValue)
  {
    _logger.Debug($"frequencyHz={frequencyHz}, isInverted={isInverted}");

    if (!isInverted)
    {
      // This path has no catch block, so exceptions from the harmonics computation are not turned
      // into false here.
      return TryComputeHarmonicsSumValueInRms(spectrumDataItem, frequencyHz, 1, 0,0f, out extractedValue);
    }

    if (!spectrumDataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
    {
      extractedValue = 0f;
      return false;
    }

    var frequencyValues = spectrumDataItem.GetFrequencyValues(SamplingMode.FixedFrequency);
    var amplitudeValues = spectrumDataItem.AmplitudeValues;

    MtxVec.CreateIt(out TVec amplitudeValuesVec);
    try
    {
      GetSideBinIndexes(FindIndexOfClosestValue(frequencyHz, frequencyValues), frequencyValues.Length, out var lowestSideBin, out var highestSideBin);
      amplitudeValuesVec.SetSingle(false, amplitudeValues);
      var ampSqrBelow = SignalProcessing.SignalProcessing.GetRmsOfSpectrumLines(amplitudeValuesVec, 0, lowestSideBin);
      var ampSqrAbove = SignalProcessing.SignalProcessing.GetRmsOfSpectrumLines(amplitudeValuesVec, highestSideBin, amplitudeValues.Length - 1);
      extractedValue = (float)Math.Sqrt(Math.Pow(ampSqrBelow, 2) + Math.Pow(ampSqrAbove, 2));
    }
    catch (Exception ex)
    {
      _logger.Error(ex);
      extractedValue = 0;
      return false;
    }
    finally
    {
      MtxVec.FreeIt(ref amplitudeValuesVec);
    }

    var correctionFactor = SignalProcessing.SignalProcessing.ComputeAmplitudeToEnergyCorrectionFactor(_windowType, frequencyValues.Length);
    _logger.Debug($"correctionFactor={correctionFactor}");
    extractedValue *= correctionFactor;
    _logger.Debug($"extractedValue={extractedValue}");

    return true;
  }

  /// <summary>
  /// Maps both edges to their nearest lines; non-inverted, the value is the RMS of the lines
  /// between them, and inverted it is the RMS of the lines from 0 to the lower index and from the
  /// upper index to the end, combined in quadrature. Edges of 10 and 20 Hz on a 1 Hz grid starting
  /// at 0 give indexes 10 and 20.
  /// </summary>
  private bool TryComputeFrequencyBandSumValueInRms(ILantariaSpectrumDataItem spectrumDataItem,
    float minFrequencyHz, float maxFrequencyHz, bool isInverted, out float extractedValue)
  {
    _logger.Debug($"minFrequencyHz={minFrequencyHz}, maxFrequencyHz={maxFrequencyHz}");

    if (!spectrumDataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
    {
      extractedValue = 0f;
      return false;
    }

    var frequencyValues = spectrumDataItem.GetFrequencyValues(SamplingMode.FixedFrequency);
    var amplitudeValues = spectrumDataItem.AmplitudeValues;

    MtxVec.CreateIt(out TVec amplitudeValuesVec);
    try
    {
      // The edges are not checked against each other, so a minimum above the maximum gives indexes
      // in reverse order to the RMS helper.
      var minIndex = FindIndexOfClosestValue(minFrequencyHz, frequencyValues);
      var maxIndex = FindIndexOfClosestValue(maxFrequencyHz, frequencyValues);
      amplitudeValuesVec.SetSingle(false, amplitudeValues);
      if (isInverted)
      {
        var ampSqrBelow = SignalProcessing.SignalProcessing.GetRmsOfSpectrumLines(amplitudeValuesVec, 0, minIndex);
        var ampSqrAbove = SignalProcessing.SignalProcessing.GetRmsOfSpectrumLines(amplitudeValuesVec, maxIndex, amplitudeValues.Length - 1);
        extractedValue = (float)Math.Sqrt(Math.Pow(ampSqrBelow, 2) + Math.Pow(ampSqrAbove, 2));
      }
      else
      {
        extractedValue = SignalProcessing.SignalProcessing.GetRmsOfSpectrumLines(amplitudeValuesVec, minIndex, maxIndex);
      }
    }
    catch (Exception ex)
    {
      _logger.Error(ex);
      extractedValue = 0;
      return false;
    }
    finally
    {
      MtxVec.FreeIt(ref amplitudeValuesVec);
    }

    var correctionFactor = SignalProcessing.SignalProcessing.ComputeAmplitudeToEnergyCorrectionFactor(_windowType, frequencyValues.Length);
    _logger.Debug($"correctionFactor={correctionFactor}");
    extractedValue *= correctionFactor;
    _logger.Debug($"extractedValue={extractedValue}");

    return true;
  }

  /// <summary>
  /// Static because it does not use the window type: the highest amplitude between the nearest
  /// lines to both edges is returned without correction.
  /// </summary>
  private static bool TryComputeHighestPeakValue(ILantariaSpectrumDataItem spectrumDataItem,
    float minFrequencyHz, float maxFrequencyHz, out float extractedValue)
  {
    _logger.Debug($"minFrequencyHz={minFrequencyHz}, maxFrequencyHz={maxFrequencyHz}");

    if (!spectrumDataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
    {
      extractedValue = 0f;
      return false;
    }

    var frequencyValues = spectrumDataItem.GetFrequencyValues(SamplingMode.FixedFrequency);
    var amplitudeValues = spectrumDataItem.AmplitudeValues;

    try
    {
      var minIndex = FindIndexOfClosestValue(minFrequencyHz, frequencyValues);
      var maxIndex = FindIndexOfClosestValue(maxFrequencyHz, frequencyValues);

      // Reads the raw amplitude array directly, so no native vector is created here.
      extractedValue = SignalProcessing.SignalProcessing.GetHighestValue(amplitudeValues, minIndex, maxIndex);
    }
    catch (Exception ex)
    {
      _logger.Error(ex);

      extractedValue = 0;
      return false;
    }

    _logger.Debug($"extractedValue={extractedValue}");

    return true;
  }

  /// <summary>
  /// Combines in quadrature the RMS around the centre frequency and around each sideband pair at i
  /// times the delta below and above it. For 100 Hz, a 30 Hz delta, 4 sidebands and a last line at
  /// 200 Hz, the lower sidebands 70, 40 and 10 Hz and the upper ones 130, 160 and 190 Hz are
  /// included, while -20 and 220 Hz are skipped.
  /// </summary>
  private static float GetRmsWithSideBandsAndBins(float frequencyValue, float[] frequencyValues, TVec amplitudeValuesVec,
    int sideBands, float sideBandsDeltaInHz)
  {
    var rms = GetRmsWithSideBins(frequencyValue, frequencyValues, amplitudeValuesVec);

    _logger.Debug($"{frequencyValue} hz={rms}");

    // A zero or negative delta disables sidebands even when a positive count is configured.
    if (sideBands <= 0 || sideBandsDeltaInHz <= 0f)
    {
      return rms;
    }

    var sumRmsSqr = Math.Pow(rms, 2);
    for (int i = 1; i <= sideBands; i++)
    {
      // Lower frequencies
      var lowerFrequency = frequencyValue - (i * sideBandsDeltaInHz);
      // Sidebands at or below 0 Hz are dropped; the lowest line is not used in their place.
      if ( lowerFrequency > 0f)
      {
        rms = GetRmsWithSideBins(lowerFrequency, frequencyValues, amplitudeValuesVec);
        _logger.Debug($"sidedBand[{i}] at {lowerFrequency} hz={rms}");
        sumRmsSqr += Math.Pow(rms, 2);
      }

      // Upper frequencies
      var upperFrequency = frequencyValue + (i * sideBandsDeltaInHz);
      // Upper sidebands beyond the highest line are dropped, matching the harmonic skip in the
      // caller.
      if (upperFrequency <= frequencyValues.Last())
      {
        rms = GetRmsWithSideBins(upperFrequency, frequencyValues, amplitudeValuesVec);
        _logger.Debug($"sidedBand[{i}] at {upperFrequency} hz={rms}");
        sumRmsSqr += Math.Pow(rms, 2);
      }
    }

    return (float)Math.Sqrt(sumRmsSqr);
  }

  /// <summary>
  /// Takes the RMS of the lines within NUMBER_OF_BINS_FOR_HANNING of the nearest line, so energy
  /// spread by the window into neighbouring bins is counted.
  /// </summary>
  private static float GetRmsWithSideBins(float frequencyValue, float[] frequencyValues, TVec amplitudeValuesVec)
  {
    var index = FindIndexOfClosestValue(frequencyValue, frequencyValues);
    GetSideBinIndexes(index, frequencyValues.Length, out var minIndex, out var maxIndex);

    var rms = SignalProcessing.SignalProcessing.GetRmsOfSpectrumLines(amplitudeValuesVec, minIndex, maxIndex);
    
    return rms;
  }

  /// <summary>
  /// Loads the frequency axis into a temporary native vector for SignalUtils.FindNearest and frees
  /// it before returning the index; this runs once per lookup.
  /// </summary>
  private static int FindIndexOfClosestValue(float value, float[] values)
  {
    MtxVec.CreateIt(out TVec valuesVec);
    try
    {
      valuesVec.SetSingle(false, values);
      return SignalUtils.FindNearest(valuesVec, value);
    }
    finally
    {
      MtxVec.FreeIt(ref valuesVec);
    }
  }

  /// <summary>
  /// Clamps the window of two lines on each side to the spectrum. Index 1 with 10 lines gives 0 to
  /// 3, index 9 gives 7 to 9, and index 5 gives 3 to 7.
  /// </summary>
  private static void GetSideBinIndexes(int index, int lineCount, out int minIndex, out int maxIndex)
  {
    minIndex = index - NUMBER_OF_BINS_FOR_HANNING;
    
    if (minIndex < 0)
    {
      minIndex = 0;
    }

    maxIndex = index + NUMBER_OF_BINS_FOR_HANNING;

    if (maxIndex > lineCount - 1)
    {
      maxIndex = lineCount - 1;
    }
  }

  /// <summary>
  /// Converts a frequency to Hz, either as orders scaled by speed or by plain unit conversion.
  /// </summary>
  private static bool TryGetFrequencyValueInHz(PhysicalValue frequency, float? speedValueInRefUnit,
    out float frequencyValueInHz)
  {
    // For tracked frequencies, the value is converted to orders and multiplied by the speed in
    // rotational Hz; 2 orders at a speed of 25 Hz give 50 Hz.
    if (frequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency))
    {
      if (!speedValueInRefUnit.HasValue)
      {
        frequencyValueInHz = 0f;
        return false;
      }

      var speedValueInHz = SystemUnitsProvider.Units
        .RotationalHertz.ConvertFromReference(speedValueInRefUnit.Value);

      // A stopped or reversed speed gives no usable order frequency, so it fails like a missing
      // speed.
      if (speedValueInHz <= 0f)
      {
        frequencyValueInHz = 0f;
        return false;
      }

      frequencyValueInHz = frequency.Unit.ConvertToAnotherUnit(frequency.Value, SystemUnitsProvider.Units.Orders) * speedValueInHz;
      return true;
    }

    if (frequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency))
    {
      frequencyValueInHz = frequency.Unit.ConvertToAnotherUnit(frequency.Value, SystemUnitsProvider.Units.Hertz);
      return true;
    }

    // Unit groups other than frequency and tracked frequency throw, and the exception passes
    // through the extraction methods to the caller of the public Try method.
    throw new ArgumentException("Unknown Physical Unit Group name=" + frequency.Unit.Name);
  }

  /// <summary>
  /// Set once in the constructor and read only by the RMS computations for their correction factor.
  /// </summary>
  private readonly TSignalWindowType _windowType;
  /// <summary>
  /// Static and shared by all instances and static methods of the class.
  /// </summary>
  private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FrequencyDomainExtractionSubProcessor));
  /// <summary>
  /// Half-width of the bin window around a line: two lines on each side, five lines in all unless
  /// clipped at the spectrum edges.
  /// </summary>
  private const int NUMBER_OF_BINS_FOR_HANNING = 2;
}
