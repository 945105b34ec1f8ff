using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdConfigurationReader : IDisposable
	{
		LantariaConfiguration GetCurrentConfiguration();

		bool TryGetCurrentConfigurationInformation(out ConfigurationInformation configurationInformation);

		LantariaConfiguration GetActiveConfiguration();

		bool TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation);

		LantariaConfiguration GetConfiguration(int revision);

		IEnumerable<int> GetRevisions();

		IEnumerable<LantariaConfiguration> GetConfigurations();

		IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier);

		IEnumerable<LantariaConfigurationIdentifier> GetGateways();

		bool TryGetActiveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration);

		bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration);

		IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations();

		IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers);

		bool TryGetConfigurationInformation(int revision, out ConfigurationInformation configurationInformation);
	}
}
