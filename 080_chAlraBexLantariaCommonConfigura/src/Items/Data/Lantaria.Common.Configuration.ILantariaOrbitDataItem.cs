/*
 * Describes an orbit data item: X and Y measured value arrays, their time values and point count,
 * a synchronization index, and calculated Cartesian points.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    public interface ILantariaOrbitDataItem : ILantariaDynamicDataItem
  {
    IOrbitDataEntity Configuration { get; set; }

    Int32 PointCount { get; }

    float[] XMeasuredValues { get; }

    float[] YMeasuredValues { get; }

    float[] TimeValues { get; }

    Int32 SynchronizationIndex { get; }

    /// <summary>
    /// CanGetTimeValues reports whether this SamplingMode is supported.
    /// </summary>
    float[] GetTimeValues(SamplingMode samplingMode);

    Boolean CanGetTimeValues(SamplingMode samplingMode);

    LantariaCartesianValue[] GetCalculatedPoints();
  }
