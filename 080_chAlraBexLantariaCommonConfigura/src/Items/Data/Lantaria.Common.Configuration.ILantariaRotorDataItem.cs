/*
 * Describes a rotor data item as arrays of time, step boundary time, angle, pole and minimum gap
 * values, with time retrieval that depends on a SamplingMode.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
  public interface ILantariaRotorDataItem : ILantariaDynamicDataItem
  {
    float[] TimeValues { get; }

    float[] StepBoundaryTimeValues { get; }

    float[] AngleValues { get; }

    Int32[] PoleValues { get; }

    float[] MinGapValues { get; }

    IRotorDataEntity Configuration { get; set; }

    /// <summary>
    /// Reports whether GetTimeValues supports this SamplingMode.
    /// </summary>
    Boolean CanGetTimeValues(SamplingMode samplingMode);

    float[] GetTimeValues(SamplingMode samplingMode);

    float[] GetStepBoundaryTimeValues(SamplingMode samplingMode);
  }
}
