/*
 * Post-processing core component that both consumes and provides data, reporting which data
 * creation flag it consumes.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerPostProcessing : ICoreComponent, IDataProvider, IDataHandler, IDataConsumer, IDataConsumerController, IDisposable
    {
        DataCreationFlag ConsumedDataType { get; }
    }
}
