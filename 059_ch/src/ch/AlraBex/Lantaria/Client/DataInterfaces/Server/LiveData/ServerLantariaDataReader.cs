/*
 * Wraps another data reader and attaches each item's configuration from the configuration provider
 * as the item is read; disposing the wrapper disposes the inner reader.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.LiveData
{
	internal class ServerLantariaDataReader : ILantariaDataReader, IDisposable
	{
		public ServerLantariaDataReader(ILantariaDataReader dataReader, ConfigurationProvider configurationProvider)
		{
			if (dataReader == null)
			{
				throw new ArgumentNullException("dataReader");
			}

			if (configurationProvider == null)
			{
				throw new ArgumentNullException("configurationProvider");
			}
			this.m_dataReader = dataReader;
			this.m_configurationProvider = configurationProvider;
		}

		/// <summary>
		/// Exceptions from the inner reader or the configuration lookup are logged and turned into
		/// false with a null item, so a failure looks the same to the caller as the end of the
		/// data.
		/// </summary>
		public bool TryRead(out ILantariaDataItem dataItem)
		{
			try
			{
				if (this.m_dataReader.TryRead(out dataItem))
				{
					dataItem.Configuration = this.m_configurationProvider.GetDataEntity(dataItem.EntityIdentifier);
					return true;
				}
			}
			catch (Exception ex)
			{
				ServerLantariaDataReader._logger.Error(ex);
				dataItem = null;
			}
			return false;
		}

		public void Dispose()
		{
			this.m_dataReader.Dispose();
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger("ServerLantariaDataReader");

		private readonly ILantariaDataReader m_dataReader;

		private readonly ConfigurationProvider m_configurationProvider;
	}
}
