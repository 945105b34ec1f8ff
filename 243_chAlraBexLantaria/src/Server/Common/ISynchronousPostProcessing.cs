/*
 * Synchronous post-processing core component that consumes and provides data, reporting whether it
 * supports pre-buffered data and high-rate data.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface ISynchronousPostProcessing : ICoreComponent, IDataConsumer, IDataConsumerController, IDataHandler, ISyncDataProcessor, IDataProvider, IDisposable
    {
        bool SupportPreBufferedData { get; }

        bool SupportHighRateData { get; }
    }
}
