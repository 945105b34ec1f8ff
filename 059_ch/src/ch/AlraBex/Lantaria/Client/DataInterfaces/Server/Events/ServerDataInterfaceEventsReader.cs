/*
 * Reads event items one at a time from a reader opened on the events service, and attaches each
 * item's configuration from the configuration provider before handing it out. The constructor
 * opens the remote reader with the filter and keeps its id. TryRead pulls items by that id, and
 * Dispose closes the remote reader, so the object has to be disposed to release it.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Events
{
	internal class ServerDataInterfaceEventsReader : IDataInterfaceEventsReader, IDisposable
	{
		public ILantariaEventItem CurrentItem { get; private set; }

		public ServerDataInterfaceEventsReader(IEventsService eventsService, EventFilter filter, ConfigurationProvider configurationProvider)
		{
			if (eventsService == null)
			{
				throw new ArgumentNullException("eventsService");
			}

			if (configurationProvider == null)
			{
				throw new ArgumentNullException("configurationProvider");
			}

			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			this.m_eventsService = eventsService;
			this.m_configurationProvider = configurationProvider;
			this.m_readerId = this.m_eventsService.OpenReader(filter);
		}

		/// <summary>
		/// Any exception from the service or the configuration lookup is logged and reported as
		/// false with a null item. CurrentItem is reset to null whenever no item was produced.
		/// </summary>
		public bool TryRead(out ILantariaEventItem eventItem)
		{
			try
			{
				if (this.m_eventsService.TryReadEventItem(this.m_readerId, out eventItem))
				{
					eventItem.Configuration = this.m_configurationProvider.GetEventEntity(eventItem.EntityIdentifier);
					this.CurrentItem = eventItem;
					return true;
				}
			}
			catch (Exception ex)
			{
				ServerDataInterfaceEventsReader._logger.Error(ex);
				eventItem = null;
			}
			this.CurrentItem = null;
			return false;
		}

		public void Dispose()
		{
			this.m_eventsService.CloseItemReader(this.m_readerId);
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger("ServerDataInterfaceEventsReader");

		private readonly IEventsService m_eventsService;

		private readonly ConfigurationProvider m_configurationProvider;

		private readonly Guid m_readerId;
	}
}
