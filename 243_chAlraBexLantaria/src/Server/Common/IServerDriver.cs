/*
 * Server driver component for one package: combines data provider, handler and consumer-controller
 * roles with pre-logging data requests and minimum update rate adaptation.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerDriver : ICoreComponent, IDisposable, IDataProvider, IDataHandler, IDataConsumerController
    {
        PackageIdentifier Package { get; }

        void RequestData( PreLoggingInformation preLoggingInformation );

        void AdaptMinimumUpdateRate(TimeSpan minimumUpdateRate);
    }
}
