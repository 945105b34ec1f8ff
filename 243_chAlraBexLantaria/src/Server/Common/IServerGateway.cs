/*
 * Server gateway component combining data provider, handler and consumer-controller roles; for
 * given entities it returns tuples of last processed data range time, last import date and
 * configuration identifier.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerGateway : ICoreComponent, IDisposable, IDataProvider, IDataHandler, IDataConsumerController
    {
        List<(DateTime TimeOfLastProcessedDataRange, DateTime LastInformationImportDate, LantariaConfigurationIdentifier Identifier)> GetLastImportedDataTimestampForSpecifiedEntities(IEnumerable<ILantariaEntity> entities);
    }
}
