/*
 * Configuration node relating one source data entity to the data entities spawned from it.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IDataEntitySpawner : IConfigurationNode
{
    IDataEntity SourceDataEntity { get; }
    IEnumerable<IDataEntity> SpawnedDataEntities { get; }
}
