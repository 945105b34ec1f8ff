using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
	public class HdStateExporter : IHdExporter, IDisposable
	{
		private const int STATES_PACKET_SIZE = 5000;

		private readonly IHdDataRepository m_Repository;

		private readonly TimeRange m_CopyTimeRange;

		private readonly List<KeyValuePair<LantariaConfigurationIdentifier, List<ILantariaStateEntityIdentifier>>> m_StatesGroups = new List<KeyValuePair<LantariaConfigurationIdentifier, List<ILantariaStateEntityIdentifier>>>();

		private LantariaConfigurationIdentifier m_CurrentConfigurationIdentifier;

		private IStatesReader m_StatesReader;

		public int DataTypesToExportCount { get; }

		public HdStateExporter(IHdDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange)
		{
			m_Repository = repository ?? throw new ArgumentNullException(nameof(repository));
			if (copyOptions == null)
			{
				throw new ArgumentNullException(nameof(copyOptions));
			}
			m_CopyTimeRange = copyTimeRange ?? throw new ArgumentNullException(nameof(copyTimeRange));
			if (copyOptions.CopyDefinition.ConfigurationOnly || !repository.StatesAccess.SupportsRead)
			{
				return;
			}
			IConfigurationReader configurationReader = repository.ConfigurationAccess.GetReader();
			LantariaConfiguration configuration = configurationReader.GetActiveConfiguration();
			if (configuration != null)
			{
				AddEntitiesForConfiguration(configuration, repository.GeneralInformationsAccess.ConfigurationIdentifier);
			}
			foreach (LantariaConfigurationContainer gatewayConfiguration in configurationReader.GetGatewayActiveConfigurations())
			{
				AddEntitiesForConfiguration(gatewayConfiguration.Configuration, gatewayConfiguration.Identifier);
			}
			DataTypesToExportCount = m_StatesGroups.Any() ? 1 : 0;
		}

		public bool CanExport()
		{
			return m_StatesReader != null || m_StatesGroups.Any();
		}

		public HdTransferablePackage Export()
		{
			if (m_StatesReader == null)
			{
				KeyValuePair<LantariaConfigurationIdentifier, List<ILantariaStateEntityIdentifier>> statesGroup = m_StatesGroups.First();
				m_StatesGroups.RemoveAt(0);
				m_CurrentConfigurationIdentifier = statesGroup.Key;
				StatesFilter statesFilter = new StatesFilter(statesGroup.Value, new IStatesFilterConstraint[1] { new AbsoluteTimeConstraint(new TimeRange[1] { m_CopyTimeRange }) });
				m_StatesReader = m_Repository.StatesAccess.GetReader(statesFilter);
			}
			HdStateTransferablePackage result = new HdStateTransferablePackage(StandardDataRepositoryContentIdentifierProvider.StatesDataRepositoryContentIdentifier, m_CurrentConfigurationIdentifier);
			int counter = 0;
			ILantariaStateItem stateItem;
			while (counter < STATES_PACKET_SIZE && m_StatesReader.TryRead(out stateItem))
			{
				result.AddData(stateItem);
				counter++;
			}
			if (counter < STATES_PACKET_SIZE)
			{
				result.FlagAsLastPackage();
				m_StatesReader.Dispose();
				m_StatesReader = null;
			}
			return result;
		}

		public void Dispose()
		{
			if (m_StatesReader != null)
			{
				m_StatesReader.Dispose();
				m_StatesReader = null;
			}
			m_StatesGroups.Clear();
		}

		private void AddEntitiesForConfiguration(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
		{
			List<ILantariaStateEntityIdentifier> stateEntityIdentifiers = configuration.GetStateEntities().Select(e => e.Identifier).ToList();
			if (stateEntityIdentifiers.Any())
			{
				m_StatesGroups.Add(new KeyValuePair<LantariaConfigurationIdentifier, List<ILantariaStateEntityIdentifier>>(configurationIdentifier, stateEntityIdentifiers));
			}
		}
	}
}
