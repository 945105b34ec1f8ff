using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
	public class HdExporterFactory
	{
		private readonly Dictionary<DataRepositoryType, Func<IHdDataRepository, CopyDataManagementJobOptions, TimeRange, string, IList<IHdExporter>>> m_exporterFactories = new Dictionary<DataRepositoryType, Func<IHdDataRepository, CopyDataManagementJobOptions, TimeRange, string, IList<IHdExporter>>>();

		public static HdExporterFactory Instance { get; } = new HdExporterFactory();

		private HdExporterFactory()
		{
		}

		public void RegisterExporterFactory(DataRepositoryType dataRepositoryType, Func<IHdDataRepository, CopyDataManagementJobOptions, TimeRange, string, IList<IHdExporter>> exportersCreator)
		{
			if (dataRepositoryType == null)
			{
				throw new ArgumentNullException(nameof(dataRepositoryType));
			}
			lock (m_exporterFactories)
			{
				m_exporterFactories[dataRepositoryType] = exportersCreator ?? throw new ArgumentNullException(nameof(exportersCreator));
			}
		}

		public IList<IHdExporter> GetExporters(IHdDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, TimeRange timeRange, string tempFolder)
		{
			Func<IHdDataRepository, CopyDataManagementJobOptions, TimeRange, string, IList<IHdExporter>> exportersCreator;
			lock (m_exporterFactories)
			{
				if (!m_exporterFactories.TryGetValue(repository.Identifier.Type, out exportersCreator))
				{
					throw new NotSupportedException($"No exporters are registered for the data repository type {repository.Identifier.Type}");
				}
			}
			return exportersCreator(repository, dataCopyOptions, timeRange, tempFolder);
		}
	}
}
