/*
 * Describes a multi point made of single points, with a SinglePointsChanged event and a map from
 * contextual point names to single points.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface IMultiPoint : IPoint
  {
    IEnumerable<ISinglePoint> SinglePoints { get; }

    event EventHandler SinglePointsChanged;

    Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary();
  }
}
