/*
 * Describes a spectrum data item: its frequency lines with amplitude, frequency and phase arrays,
 * held and configured line counts, and flags for phase presence and full-spectrum content;
 * frequency retrieval takes a SamplingMode and has a matching capability check.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
  public interface ILantariaSpectrumDataItem : ILantariaDynamicDataItem
  {
    ISpectrumDataEntity Configuration { get; set; }

    LantariaFrequencyLineValue[] Lines { get; }

    float[] AmplitudeValues { get; }

    float[] FrequencyValues { get; }

    Int32 LinesCount { get; }

    Int32 ConfiguredLinesCount { get; }

    float[] GetFrequencyValues(SamplingMode samplingMode);

    Boolean CanGetFrequencyValues(SamplingMode samplingMode);

    Boolean CanGetAmplitudeValues();

    LantariaPhasorValue[] PhaseLines { get; }

    LantariaPolarValue[] PolarValues { get; }

    float[] PhaseValues { get; }

    Boolean HasPhase { get; }

    Boolean IsFullSpectrum { get; }
  }
}
