using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    /// <summary>These waveform items include both :
    ///  - WaveformDataItems, issued from any kind of waveform measurement source
    ///  - RawDataItems, which can be associated to Orbit (through X and Y absolute time values)</summary>
    public interface ILantariaWaveformDataItem : ILantariaDynamicDataItem
  {
    /// <summary>
    /// Samples are indexed alike in AmplitudeValues, ElapsedTimeValues, TimeValues and AngleValues.
    /// </summary>
    IWaveformDataEntity Configuration { get; set; }

    float[] AmplitudeValues { get; }

    float[] ElapsedTimeValues { get; }

    /// <summary>
    /// Absolute timestamps, one per sample; ElapsedTimeValues gives the relative times as floats.
    /// </summary>
    DateTime[] TimeValues { get; }

    float[] AngleValues { get; }

    Int32 PointCount { get; }

    /// <summary>
    /// SynchronizationIndexOffset and EndDeltaTime are time spans that qualify the synchronization
    /// point and the end of the waveform.
    /// </summary>
    Int32 SynchronizationIndex { get; }

    TimeSpan SynchronizationIndexOffset { get; }

    TimeSpan EndDeltaTime { get; }

    float[] GetElapsedTimeValues(SamplingMode samplingMode);

    /// <summary>
    /// Call this with a sampling mode before GetElapsedTimeValues with the same mode.
    /// </summary>
    Boolean CanGetElapsedTimeValues(SamplingMode samplingMode);

    DateTime[] GetTimeValues(SamplingMode samplingMode);

    /// <summary>
    /// Call this with a sampling mode before GetTimeValues with the same mode.
    /// </summary>
    Boolean CanGetTimeValues(SamplingMode samplingMode);
  }
