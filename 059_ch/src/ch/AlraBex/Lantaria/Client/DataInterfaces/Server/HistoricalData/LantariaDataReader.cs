/*
 * Provides two readers of data items. One wraps another reader and attaches configuration to each
 * item it yields; the other pulls items from a server-side reader opened through an
 * IHistoricalDataProvider. HistoricalLantariaDataReader opens the server reader when constructed,
 * fetches batches of up to 100000 items through TryReadData and hands them out one at a time. When
 * a fetch yields nothing, the reader disposes itself and closes the server reader, so false from
 * TryRead is final.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.HistoricalData
{
    class ConfiguredLantariaDataReader : ILantariaDataReader
    {
        private readonly ILantariaDataReader m_dataReader;
        private readonly ConfigurationProvider m_configurationProvider;

        public ConfiguredLantariaDataReader(ILantariaDataReader dataReader, ConfigurationProvider configurationProvider)
        {
            m_dataReader = dataReader ?? throw new ArgumentNullException(nameof(dataReader));
            m_configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
        }

        public bool TryRead(out ILantariaDataItem dataItem)
        {
            try
            {
                // Any exception from the inner reader or from the configuration lookup is logged
                // and becomes a false result with a null item, so to the caller a failure looks
                // like the end of the data.
                if (m_dataReader.TryRead(out dataItem))
                {
                    dataItem.Configuration = m_configurationProvider.GetDataEntity(dataItem.EntityIdentifier);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
                dataItem = null;
            }
            return false;
        }

        public void Dispose()
        {
            m_dataReader.Dispose();
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ConfiguredLantariaDataReader));
    }

    class HistoricalLantariaDataReader : ILantariaDataReader
    {
        /// <summary>
        /// Set to null once Dispose has closed the server reader; TryRead then reports nothing to
        /// read.
        /// </summary>
        private Guid? m_readerId;
        private bool m_isDisposed;
        private IEnumerable<ILantariaDataItem> m_dataItemsList;
        private int m_dataItemsListIndex;
        private readonly IHistoricalDataProvider m_provider;

        public HistoricalLantariaDataReader(IHistoricalDataProvider provider, DataFilter filter)
        {
            m_provider = provider;
            m_readerId = m_provider.OpenReader(filter);
        }

        public void Dispose()
        {
            if (!m_isDisposed)
            {
                if (m_readerId != null)
                {
                    m_provider.CloseItemReader((Guid)m_readerId);
                    m_readerId = null;
                }

                m_dataItemsList = null;
                m_isDisposed = true;
            }
        }

        public bool TryRead(out ILantariaDataItem dataItem)
        {
            if (m_isDisposed || m_readerId is null)
            {
                dataItem = null;
                return false;
            }

            // Serves the next item from the cached batch: with a batch of 3 items, calls return
            // indices 0, 1 and 2, and the fourth call fetches a new batch.
            if (m_dataItemsList != null && m_dataItemsListIndex < m_dataItemsList.Count())
            {
                dataItem = m_dataItemsList.ElementAt(m_dataItemsListIndex++);
                return true;
            }

            m_dataItemsList = null;
            m_dataItemsListIndex = 0;

            if (m_provider.TryReadData((Guid)m_readerId, 100000, out m_dataItemsList) && m_dataItemsListIndex < m_dataItemsList.Count())
            {
                dataItem = m_dataItemsList.ElementAt(m_dataItemsListIndex++);
                return true;
            }

            // An empty or failed fetch ends the reader: Dispose closes the server reader, so later
            // calls return false without contacting the provider.
            Dispose();

            dataItem = null;
            return false;
        }
    }
}
