/*
 * Contract for controlling one gateway: it exposes the Gateway, its configuration identifier,
 * started state and last import date, and combines data provider, handler and consumer-controller
 * roles with Initialize, Start and Stop.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// The interface used to interact with a specific gateway.
    /// </summary>
	public interface IGatewayController : IDataProvider, IDataHandler, IDisposable, IDataConsumerController
	{
		Gateway Gateway { get; }
		bool Started { get; }
		DateTime LastImportingOperationDate { get; }
        LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

		void Initialize ();
		void Start ();
		void Stop ();
	}
}
