/*
 * Client-side historical data provider that passes availability checks, counts, range queries and
 * asynchronous requests through to the remote historical data service, and fills in the
 * configuration of each data item it receives. Data arrives by two paths. Results of asynchronous
 * requests come back through the HandleHistoricalData callback and are raised as
 * HistoricalItemReceived. Readers instead pull batches synchronously by reader id. The nested
 * reader turns that pull path into an item-at-a-time ILantariaDataReader that fetches batches of
 * up to 100000 items and closes the remote reader once a fetch yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.WCF.Client;
using ch.AlraBex.Lantaria.WCF.Declarations;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.HistoricalData
{
	internal class ServerHistoricalDataProvider : BaseProvider<IHistoricalDataService, IServerInformationService>, IHistoricalDataProvider, IHistoricalItemProvider<ILantariaDataItem>, IProvider, IHistoricalDataServiceCallback, IServiceCallback<IHistoricalDataService>, IServiceCallback
	{
		public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaDataItem>> HistoricalItemReceived;

		public bool SupportDataAvailabilityRequests
		{
			get
			{
				return true;
			}
		}

		public bool SupportReaderRequests
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The configuration provider is taken from the server data interface. A null interface and
		/// an interface without a provider both throw the same ArgumentNullException for
		/// serverDataInterface.
		/// </summary>
		public ServerHistoricalDataProvider(ClientConnection<IServerInformationService> clientConnection, ServerDataInterface serverDataInterface) : base(clientConnection)
		{
			ConfigurationProvider configurationProvider;
			if (serverDataInterface == null)
			{
				configurationProvider = null;
			}
			else
			{
                configurationProvider = serverDataInterface.ConfigurationProvider;
            }

			ConfigurationProvider configurationProvider2 = configurationProvider;
			if (configurationProvider2 == null)
			{
				throw new ArgumentNullException("serverDataInterface");
			}
			this._configurationProvider = configurationProvider2;
		}

		public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter)
		{
			return base.Service.GetDataAvailability(dataFilter);
		}

		public bool TryGetDataRange(out TimeRange dataRange)
		{
			return base.Service.TryGetDataRange(out dataRange);
		}

		public void CancelRequest(Guid requestId)
		{
			base.Service.CancelRequest(requestId);
		}

		public long GetDataCount(DataFilter dataFilter)
		{
			return base.Service.GetDataCount(dataFilter);
		}

		/// <summary>
		/// Only sends the request; the data reaches HistoricalItemReceived through
		/// HandleHistoricalData, which receives a requestId.
		/// </summary>
		public void GetData(Guid requestId, DataFilter dataFilter)
		{
			base.Service.AsyncRequest(requestId, dataFilter);
		}

		/// <summary>
		/// The nested reader opens its remote reader right away, so the returned object must be
		/// disposed or read to the end to close it.
		/// </summary>
		public ILantariaDataReader GetDataReader(DataFilter filter, bool headerOnly = false)
		{
			return new ServerHistoricalDataProvider.ServerLantariaDataReader(this, filter);
		}

		/// <summary>
		/// The work is handed to ExecuteClientMethodSafelyAsync. Configurations are attached to the
		/// items in place before subscribers see them, and a null data list is passed through to
		/// the event unchanged.
		/// </summary>
		public void HandleHistoricalData(Guid requestId, List<ILantariaDataItem> data, IEnumerable<DecimationInformation> decimationInformation, DataPacketIdentifier packageId, int packetNumber)
		{
			base.ExecuteClientMethodSafelyAsync("HandleHistoricalData", delegate
			{
				List<ILantariaDataItem> data2 = data;
				if (data2 != null)
				{
					data2.ForEach(delegate(ILantariaDataItem i)
					{
						i.Configuration = this._configurationProvider.GetDataEntity(i.EntityIdentifier);
					});
				}
				EventHandler<HistoricalItemReceivedEventArgs<ILantariaDataItem>> historicalItemReceived = this.HistoricalItemReceived;
				if (historicalItemReceived == null)
				{
					return;
				}
				historicalItemReceived(this, new HistoricalItemReceivedEventArgs<ILantariaDataItem>(requestId, data, decimationInformation, packageId, packetNumber));
			}, true);
		}

		public Guid OpenReader(DataFilter filter)
		{
			return base.Service.OpenReader(filter);
		}

		/// <summary>
		/// Configurations are attached only when the service reports success; on false the out
		/// sequence is returned untouched.
		/// </summary>
		public bool TryReadData(Guid readerId, int numberOfItemsToRead, out IEnumerable<ILantariaDataItem> dataItems)
		{
			if (base.Service.TryReadData(readerId, numberOfItemsToRead, out dataItems))
			{
				foreach (ILantariaDataItem lantariaDataItem in dataItems)
				{
					lantariaDataItem.Configuration = this._configurationProvider.GetDataEntity(lantariaDataItem.EntityIdentifier);
				}
				return true;
			}
			return false;
		}

		public void CloseItemReader(Guid readerId)
		{
			base.Service.CloseItemReader(readerId);
		}

		public override void HeartBeat()
		{
		}

		private readonly ConfigurationProvider _configurationProvider;

		/// <summary>
		/// Buffers one batch from TryReadData and hands its items out one by one. m_readerId
		/// becomes null once the remote reader is closed.
		/// </summary>
		private sealed class ServerLantariaDataReader : ILantariaDataReader, IDisposable
		{
			public ServerLantariaDataReader(IHistoricalDataProvider provider, DataFilter filter)
			{
				this.m_provider = provider;
				this.m_readerId = new Guid?(this.m_provider.OpenReader(filter));
			}

			/// <summary>
			/// Repeated calls do nothing, so the remote reader is closed at most once.
			/// </summary>
			public void Dispose()
			{
				if (!this.m_isDisposed)
				{
					if (this.m_readerId != null)
					{
						this.m_provider.CloseItemReader(this.m_readerId.Value);
						this.m_readerId = null;
					}
					this.m_dataItemsList = null;
					this.m_isDisposed = true;
				}
			}

			/// <summary>
			/// Serves the next item from the current batch, and asks for another batch of up to
			/// 100000 items once the current one is used up. Example: after a 3-item batch, the
			/// fourth call resets the index to 0 and fetches again. If that fetch fails or returns
			/// an empty batch, the reader disposes itself and every later call returns false.
			/// </summary>
			public bool TryRead(out ILantariaDataItem dataItem)
			{
				if (this.m_isDisposed || this.m_readerId == null)
				{
					dataItem = null;
					return false;
				}
				if (this.m_dataItemsList != null && this.m_dataItemsListIndex < this.m_dataItemsList.Count<ILantariaDataItem>())
				{
					dataItem = this.m_dataItemsList.ElementAt(this.m_dataItemsListIndex++);
					return true;
				}
				this.m_dataItemsList = null;
				this.m_dataItemsListIndex = 0;
				if (this.m_provider.TryReadData(this.m_readerId.Value, 100000, out this.m_dataItemsList) && this.m_dataItemsListIndex < this.m_dataItemsList.Count<ILantariaDataItem>())
				{
					dataItem = this.m_dataItemsList.ElementAt(this.m_dataItemsListIndex++);
					return true;
				}
				this.Dispose();
				dataItem = null;
				return false;
			}

			private Guid? m_readerId;

			private bool m_isDisposed;

			private IEnumerable<ILantariaDataItem> m_dataItemsList;

			private int m_dataItemsListIndex;

			private readonly IHistoricalDataProvider m_provider;
		}
	}
}
