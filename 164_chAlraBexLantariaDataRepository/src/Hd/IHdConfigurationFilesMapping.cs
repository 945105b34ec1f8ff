using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdConfigurationFilesMapping
	{
		int CurrentConfigurationRevision { get; }

		int ActiveConfigurationRevision { get; }

		IEnumerable<int> Revisions { get; }

		IEnumerable<LantariaConfigurationIdentifier> Gateways { get; }

		string Folder { get; }

		bool TryGetConfigurationFileMapping(int revision, out IHdConfigurationFileMapping configurationFileMapping);

		IHdConfigurationFileMapping SetConfiguration(LantariaConfiguration configuration);

		void RemoveConfiguration(int revision);

		void SaveModifications();

		IHdConfigurationFileMapping[] GetAllConfigurationFileMapping();

		IHdConfigurationFileMapping[] GetAllConfigurationFileMappingForGateway(LantariaConfigurationIdentifier configurationIdentifier);

		IHdConfigurationFileMapping SetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration);

		bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out IHdConfigurationFileMapping hdConfigurationFileMapping);

		bool TryGetGatewayConfigurationFileMapping(LantariaConfigurationIdentifier configurationIdentifier, int revision, out IHdConfigurationFileMapping configurationFileMapping);

		bool TryGetLastGatewayConfigurationFileMapping(LantariaConfigurationIdentifier configurationIdentifier, out IHdConfigurationFileMapping configurationFileMapping);

		IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier);
	}
}
