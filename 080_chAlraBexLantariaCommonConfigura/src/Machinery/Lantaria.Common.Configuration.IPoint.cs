/*
 * Describes a point configuration node with its type, settable name and associated machinery node.
 * GetEntities returns its data entities of one type keyed by Guid, and CanBeAssociated reports
 * whether a machinery node can be associated.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface IPoint : IConfigurationNode
  {
    PointType PointType { get; }

    string PointName { get; set; }

    MachineryConfigurationNode AssociatedMachineryNode { get; set; }

    Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity;

    Boolean CanBeAssociated(MachineryConfigurationNode configurationNode);
  }
}
