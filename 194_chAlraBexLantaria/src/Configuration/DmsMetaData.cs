using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Properties;
using SamplingModeType = ch.AlraBex.Lantaria.Common.Configuration.SamplingMode;

namespace ch.AlraBex.Lantaria.Configuration;

/// <summary>
/// Lists all MetaData informations.
/// </summary>
internal static class DmsMetaData
{
  /// <summary>
  /// Gets the <see cref="Sensitivity"/>.
  /// </summary>
  public static MetaDataInfo Sensitivity { get; private set; }

  /// <summary>
  /// Gets the <see cref="SignalOrigin"/>.
  /// </summary>
  public static MetaDataInfo SignalOrigin { get; private set; }

  /// <summary>
  /// Gets the <see cref="SamplingMode"/>.
  /// </summary>
  public static MetaDataInfo SamplingMode { get; private set; }

  /// <summary>
  /// Gets the <see cref="Bandwidth"/>.
  /// </summary>
  public static MetaDataInfo Bandwidth { get; private set; }

  /// <summary>
  /// Gets the <see cref="BandStart"/>.
  /// </summary>
  public static MetaDataInfo BandStart { get; private set; }

  /// <summary>
  /// Gets the <see cref="BandStop"/>.
  /// </summary>
  public static MetaDataInfo BandStop { get; private set; }

  /// <summary>
  /// Gets the <see cref="WaveformResolution"/>.
  /// </summary>
  public static MetaDataInfo WaveformResolution { get; private set; }

  /// <summary>
  /// Gets the <see cref="SpectrumResolution"/>.
  /// </summary>
  public static MetaDataInfo SpectrumResolution { get; private set; }

  /// <summary>
  /// Gets the <see cref="WindowType"/>.
  /// </summary>
  public static MetaDataInfo WindowType { get; private set; }

  /// <summary>
  /// Builds every descriptor once per process; each pairs a provider key with its extractor, and
  /// every one passes false for the same flag.
  /// </summary>
  static DmsMetaData()
  {
    Sensitivity = new MetaDataInfo<string>(
      MetaDataProvider.Sensitivity,
      false,
      ExtractSensitivity);
    SignalOrigin = new MetaDataInfo<string>(
      MetaDataProvider.SignalOrigin,
      false,
      ExtractSignalOrigin);
    SamplingMode = new MetaDataInfo<SamplingModeType>(
      MetaDataProvider.SamplingMode,
      false,
      ExtractSamplingMode);
    Bandwidth = new MetaDataInfo<PhysicalValue>(
      MetaDataProvider.Bandwidth,
      false,
      ExtractBandwidth);
    BandStart = new MetaDataInfo<PhysicalValue>(
      MetaDataProvider.BandStart,
      false,
      ExtractBandStart);
    BandStop = new MetaDataInfo<PhysicalValue>(
      MetaDataProvider.BandStop,
      false,
      ExtractBandStop);
    WaveformResolution = new MetaDataInfo<PhysicalValue>(
      MetaDataProvider.WaveformResolution,
      false,
      ExtractWaveformResolution);
    SpectrumResolution = new MetaDataInfo<PhysicalValue>(
      MetaDataProvider.SpectrumResolution,
      false,
      ExtractSpectrumResolution);
    WindowType = new MetaDataInfo<string>(
      MetaDataProvider.WindowType,
      false,
      ExtractWindowType);
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.Sensitivity"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.Sensitivity"/>.
  /// </returns>
  public static string ExtractSensitivity(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    // A point may be one channel or a multi-point, so both channel kinds are collected from the
    // same entity; an entity with neither yields an empty string.
    var dynamicInputChannels = ExtractInputChannels<DmsXtranDynamicInputChannel>(dataEntity);
    var dcInputChannels = ExtractInputChannels<DmsXtranDcInputChannel>(dataEntity);

    // Union already removes duplicates, so Distinct adds nothing; two channels with 100mV and
    // 100mV/g give one entry, not two.
    var sensitivities = dynamicInputChannels
      .Select(ExtractSensitivity)
      .Union(dcInputChannels.Select(ExtractSensitivity))
      .Distinct()
      .ToArray();

    // Several distinct sensitivities are joined, e.g. "100mV/g, 10V/bar".
    return string.Join(", ", sensitivities);
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.SignalOrigin"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.SignalOrigin"/>.
  /// </returns>
  public static string ExtractSignalOrigin(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    // Auxiliary channels are included alongside dynamic ones; DC channels are not, so a DC-only
    // point gives an empty origin.
    var dynamicInputChannels = ExtractInputChannels<DmsXtranDynamicInputChannel>(dataEntity);
    var auxiliaryInputChannels = ExtractInputChannels<DmsXtranAuxiliaryInputChannel>(dataEntity);

    var origins = dynamicInputChannels
      .Select(ExtractSignalOrigin)
      .Union(auxiliaryInputChannels.Select(ExtractSignalOrigin))
      .Distinct()
      .ToArray();

    return string.Join(", ", origins);
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.SamplingMode"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.SamplingMode"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The sampling mode does not exist for an input channel data entity.
  /// </exception>
  public static SamplingModeType ExtractSamplingMode(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    // Only dynamic entities carry sampling settings; a failed cast is turned into an
    // ArgumentException so callers can tell an inapplicable field from a hard fault.
    try
    {
      return ((IDynamicDataEntity)dataEntity).Sampling.Mode;
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The sampling mode does not exist for an input channel data entity.");
    }
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.Bandwidth"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.Bandwidth"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The bandwidth does not exist for an input channel data entity.
  /// </exception>
  public static PhysicalValue ExtractBandwidth(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    try
    {
      return ((IDynamicDataEntity)dataEntity).Sampling.BandwidthPhysicalValue;
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The bandwidth does not exist for an input channel data entity.");
    }
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.BandStart"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.BandStart"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The band start does not exist for an input channel data entity.
  /// </exception>
  public static PhysicalValue ExtractBandStart(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    try
    {
      // Band limits belong to the frequency-domain extraction that owns a static entity; a failed
      // cast on either the entity or its owner ends in the same ArgumentException.
      return ((DmsXtranFrequencyDomainExtraction)((DmsXtranStaticDataEntity)dataEntity).EntityOwner).BandStart;
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The band start does not exist for an input channel data entity.");
    }
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.BandStop"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.BandStop"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The band stop does not exist for an input channel data entity.
  /// </exception>
  public static PhysicalValue ExtractBandStop(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    try
    {
      // Same two-step cast as the band start; both limits come from the same owner.
      return ((DmsXtranFrequencyDomainExtraction)((DmsXtranStaticDataEntity)dataEntity).EntityOwner).BandStop;
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The band stop does not exist for an input channel data entity.");
    }
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.WaveformResolution"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.WaveformResolution"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The waveform resolution does not exist for an input channel data entity.
  /// </exception>
  public static PhysicalValue ExtractWaveformResolution(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    try
    {
      var localDataEntity = (IDynamicDataEntity)dataEntity;

      // Time mode gives seconds per sample and tracked mode gives revolutions per sample; any
      // other mode returns null.
      switch (localDataEntity.Sampling.Mode)
      {
        case SamplingModeType.FixedFrequency:
          // A rate at or near zero would divide to infinity, so null is returned instead; at 2560
          // samples per second the step is about 0.39 ms before normalizing.
          var timeWaveformResolutionSeconds = Math.Abs(localDataEntity.Sampling.Rate) > float.Epsilon
                                                ? 1f / localDataEntity.Sampling.Rate
                                                : (float?)null;
          return timeWaveformResolutionSeconds.HasValue
                   ? new PhysicalValue(timeWaveformResolutionSeconds.Value, SystemUnitsProvider.Units.Second, true).Normalize()
                   : null;
        case SamplingModeType.OrderTracked:
          // In tracked mode the rate counts samples per revolution; at 256 per revolution the step
          // is 1/256 revolution.
          var trackedWaveformResolutionRevolutions = Math.Abs(localDataEntity.Sampling.Rate) > float.Epsilon
                                                       ? 1f / localDataEntity.Sampling.Rate
                                                       : (float?)null;
          return trackedWaveformResolutionRevolutions.HasValue
                   ? new PhysicalValue(trackedWaveformResolutionRevolutions.Value, SystemUnitsProvider.Units.TrackedTimeRevolution, true).Normalize()
                   : null;
      }

      return null;
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The waveform resolution does not exist for an input channel data entity.");
    }
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.SpectrumResolution"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.SpectrumResolution"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The spectrum resolution does not exist for an input channel data entity.
  /// </exception>
  public static PhysicalValue ExtractSpectrumResolution(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    try
    {
      // Only spectrum entities have a line count, so other entities are rejected through the cast.
      var localDataEntity = (DmsXtranSpectrumDataEntity)dataEntity;

      switch (localDataEntity.Sampling.Mode)
      {
        case SamplingModeType.FixedFrequency:
          // Resolution is bandwidth divided by line count; 1000 Hz over 400 lines gives 2.5 Hz.
          // Zero lines returns null rather than dividing by zero.
          return localDataEntity.LineCount != 0
                   ? new PhysicalValue(localDataEntity.Sampling.Bandwidth / localDataEntity.LineCount, SystemUnitsProvider.Units.Hertz, true).Normalize()
                   : null;
        case SamplingModeType.OrderTracked:
          // The same ratio in orders for tracked sampling; 40 orders over 800 lines gives 0.05
          // orders.
          return localDataEntity.LineCount != 0
                   ? new PhysicalValue(localDataEntity.Sampling.Bandwidth / localDataEntity.LineCount, SystemUnitsProvider.Units.Orders, true).Normalize()
                   : null;
        default:
          return null;
      }
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The spectrum resolution does not exist for an input channel data entity.");
    }
  }

  /// <summary>
  /// Extracts the <see cref="MetaDataProvider.WindowType"/>.
  /// </summary>
  /// <param name="dataEntity">
  /// The <see cref="IDataEntity"/>.
  /// </param>
  /// <param name="dataItem">
  /// The <see cref="ILantariaDataItem"/>.
  /// </param>
  /// <returns>
  /// The <see cref="MetaDataProvider.WindowType"/>.
  /// </returns>
  /// <exception cref="ArgumentException">
  /// The window type does not exist for an input channel data entity.
  /// </exception>
  public static string ExtractWindowType(IDataEntity dataEntity, ILantariaDataItem dataItem)
  {
    try
    {
      return ((DmsXtranSpectrumDataEntity)dataEntity).WindowTypeInfo;
    }
    catch (InvalidCastException)
    {
      throw new ArgumentException("The window type does not exist for an input channel data entity.");
    }
  }

  public static bool IsFromInputChannel<T>(DmsXtranDataEntity dataEntity)
    where T : DmsXtranInputChannel
  {
    // True when the point, or any single point of a multi-point, is a channel of type T.
    return ExtractInputChannels<T>(dataEntity).Any();
  }

  /// <summary>
  /// Returns an empty list, never null, when the point matches neither T nor a multi-point.
  /// </summary>
  private static List<T> ExtractInputChannels<T>(IDataEntity dataEntity)
    where T : DmsXtranInputChannel
  {
    // Single points
    var inputChannels = new List<T>();

    // A single point is tested first; if it is of type T, its sub-points are never searched.
    if (dataEntity.Point is T singleInputChannel)
    {
      inputChannels.Add(singleInputChannel);
    }
    else if (dataEntity.Point is IMultiPoint multiPoint)
    {
      // Multi points
      inputChannels.AddRange(multiPoint.SinglePoints.OfType<T>());
    }

    return inputChannels;
  }

  private static string ExtractSensitivity(DmsXtranDynamicInputChannel inputChannel)
  {
    // Formats electrical value, its unit and the physical unit, e.g. "100mV/g".
    return $"{inputChannel.SensitivityElectricalValue.Value}{inputChannel.SensitivityElectricalValue.Unit.Symbol}/{inputChannel.SensitivityPhysicalUnit.Symbol}";
  }

  private static string ExtractSensitivity(DmsXtranDcInputChannel inputChannel)
  {
    return $"{inputChannel.SensitivityElectricalValue.Value}{inputChannel.SensitivityElectricalValue.Unit.Symbol}/{inputChannel.SensitivityPhysicalUnit.Symbol}";
  }

  private static string ExtractSignalOrigin(DmsXtranDynamicInputChannel inputChannel)
  {
    return inputChannel.InputId.ToLocalizedString();
  }

  private static string ExtractSignalOrigin(DmsXtranAuxiliaryInputChannel inputChannel)
  {
    // Every auxiliary channel reports the same fixed localized label, whatever its input.
    return Properties.Resources.DmsXtranDcInputId_Channel;
  }
}
