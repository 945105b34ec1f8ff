/*
 * Describes a single point with a settable angle, HasAngle telling whether one applies.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface ISinglePoint : IPoint
  {
    Boolean HasAngle { get; }

    AngleValue Angle { get; set; }
  }
}
