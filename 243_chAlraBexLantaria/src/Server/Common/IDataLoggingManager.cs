using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for managing data logging operations.
/// </summary>
public interface IDataLoggingManager : IManager, IDataConsumer, IDataConsumerController, IDataHandler, IDataProvider
{
    #region Methods

    /// <summary>
    /// Gets a list of data entities that use a specific data storage rule.
    /// </summary>
    /// <param name="dataStorageRule">The data storage rule to check for usage.</param>
    /// <returns>
    /// A list of data entities that are using the specified data storage rule for logging.
    /// </returns>
    IEnumerable<IDataEntity> GetDataStorageRuleUsedEntities(DataStorageRule dataStorageRule);
    #endregion
}
