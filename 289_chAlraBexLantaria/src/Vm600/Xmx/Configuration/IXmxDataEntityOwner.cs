/*
 * Data entity owner tied to an XmxProcessingBlock. GetEntities returns void, so its results can
 * reach the caller only through the Guid-keyed dictionary the caller creates and passes in.
 * TEntity must be a class implementing IDataEntity.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxDataEntityOwner : IDataEntityOwner
{
    XmxProcessingBlock ProcessingBlock { get; }

    void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;
}
