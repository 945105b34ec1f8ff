/*
 * Declares a registry of data entity factories that can register one, list all, or pick one for a
 * data-and-output type and entity owner.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;

public interface IDataEntityFactoryService
{
    void RegisterFactory(IDataEntityFactory factory);

    IDataEntityFactory GetFactory(DataAndOutputType dataAndOutputType, IDataEntityOwner dataEntityOwner);

    IEnumerable<IDataEntityFactory> GetFactories();
}
