using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
	public class HdEventExporter : IHdExporter, IDisposable
	{
		private const int EVENTS_PACKET_SIZE = 5000;

		private readonly IHdDataRepository m_Repository;

		private readonly TimeRange m_CopyTimeRange;

		private readonly List<EventsGroup> m_EventsGroups = new List<EventsGroup>();

		private EventsGroup m_CurrentGroup;

		private IEventsReader m_EventsReader;

		public int DataTypesToExportCount { get; }

		public HdEventExporter(IHdDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange)
		{
			m_Repository = repository ?? throw new ArgumentNullException(nameof(repository));
			if (copyOptions == null)
			{
				throw new ArgumentNullException(nameof(copyOptions));
			}
			m_CopyTimeRange = copyTimeRange ?? throw new ArgumentNullException(nameof(copyTimeRange));
			if (copyOptions.CopyDefinition.ConfigurationOnly || !copyOptions.CopyDefinition.CopyAlarmsAndEvents || !repository.EventsAccess.SupportsRead)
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
			DataTypesToExportCount = m_EventsGroups.Select(g => g.ContentIdentifier).Distinct().Count();
		}

		public bool CanExport()
		{
			return m_EventsReader != null || m_EventsGroups.Any();
		}

		public HdTransferablePackage Export()
		{
			if (m_EventsReader == null)
			{
				m_CurrentGroup = m_EventsGroups.First();
				m_EventsGroups.RemoveAt(0);
				EventFilter eventFilter = new EventFilter(m_CurrentGroup.EntityIdentifiers, new IEventFilterConstraint[1] { new AbsoluteTimeConstraint(new TimeRange[1] { m_CopyTimeRange }) });
				m_EventsReader = m_Repository.EventsAccess.GetReader(eventFilter);
			}
			HdEventTransferablePackage result = new HdEventTransferablePackage(m_CurrentGroup.ContentIdentifier, m_CurrentGroup.EventType, m_CurrentGroup.ConfigurationIdentifier);
			int counter = 0;
			ILantariaEventItem eventItem;
			while (counter < EVENTS_PACKET_SIZE && m_EventsReader.TryRead(out eventItem))
			{
				result.AddData(eventItem);
				counter++;
			}
			if (counter < EVENTS_PACKET_SIZE)
			{
				result.FlagAsLastPackage();
				m_EventsReader.Dispose();
				m_EventsReader = null;
			}
			return result;
		}

		public void Dispose()
		{
			if (m_EventsReader != null)
			{
				m_EventsReader.Dispose();
				m_EventsReader = null;
			}
			m_EventsGroups.Clear();
		}

		private void AddEntitiesForConfiguration(LantariaConfiguration configuration, LantariaConfigurationIdentifier configurationIdentifier)
		{
			foreach (IGrouping<LantariaEventType, ILantariaEventEntity> eventEntities in configuration.GetEventEntities().GroupBy(e => e.Type).OrderBy(g => g.Key))
			{
				if (TryGetContentIdentifier(eventEntities.Key, out DataRepositoryContentIdentifier contentIdentifier))
				{
					m_EventsGroups.Add(new EventsGroup(contentIdentifier, eventEntities.Key, configurationIdentifier, eventEntities.Select(e => e.Identifier).ToList()));
				}
			}
		}

		private static bool TryGetContentIdentifier(LantariaEventType eventType, out DataRepositoryContentIdentifier contentIdentifier)
		{
			switch (eventType)
			{
			case LantariaEventType.Alarm:
				contentIdentifier = StandardDataRepositoryContentIdentifierProvider.AlarmEventsDataRepositoryContentIdentifier;
				return true;
			case LantariaEventType.SystemGenerated:
				contentIdentifier = StandardDataRepositoryContentIdentifierProvider.SystemEventsDataRepositoryContentIdentifier;
				return true;
			case LantariaEventType.UserGenerated:
				contentIdentifier = StandardDataRepositoryContentIdentifierProvider.UserEventsDataRepositoryContentIdentifier;
				return true;
			case LantariaEventType.DataDiagnostic:
				contentIdentifier = StandardDataRepositoryContentIdentifierProvider.DataDiagnosticEventsDataRepositoryContentIdentifier;
				return true;
			default:
				contentIdentifier = null;
				return false;
			}
		}

		private sealed class EventsGroup
		{
			public DataRepositoryContentIdentifier ContentIdentifier { get; }

			public LantariaEventType EventType { get; }

			public LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

			public List<ILantariaEventEntityIdentifier> EntityIdentifiers { get; }

			public EventsGroup(DataRepositoryContentIdentifier contentIdentifier, LantariaEventType eventType, LantariaConfigurationIdentifier configurationIdentifier, List<ILantariaEventEntityIdentifier> entityIdentifiers)
			{
				ContentIdentifier = contentIdentifier;
				EventType = eventType;
				ConfigurationIdentifier = configurationIdentifier;
				EntityIdentifiers = entityIdentifiers;
			}
		}
	}
}
