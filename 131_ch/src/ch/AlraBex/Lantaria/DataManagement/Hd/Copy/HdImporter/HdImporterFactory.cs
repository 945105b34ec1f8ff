using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
	public class HdImporterFactory
	{
		private readonly Dictionary<DataRepositoryType, Func<IHdDataRepository, CopyDataManagementJobOptions, string, IList<IHdImporter>>> m_importerFactories = new Dictionary<DataRepositoryType, Func<IHdDataRepository, CopyDataManagementJobOptions, string, IList<IHdImporter>>>();

		public static HdImporterFactory Instance { get; } = new HdImporterFactory();

		private HdImporterFactory()
		{
		}

		public void RegisterImporterFactory(DataRepositoryType dataRepositoryType, Func<IHdDataRepository, CopyDataManagementJobOptions, string, IList<IHdImporter>> importersCreator)
		{
			if (dataRepositoryType == null)
			{
				throw new ArgumentNullException(nameof(dataRepositoryType));
			}
			lock (m_importerFactories)
			{
				m_importerFactories[dataRepositoryType] = importersCreator ?? throw new ArgumentNullException(nameof(importersCreator));
			}
		}

		public IList<IHdImporter> GetImporters(IHdDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, string tempFolder)
		{
			Func<IHdDataRepository, CopyDataManagementJobOptions, string, IList<IHdImporter>> importersCreator;
			lock (m_importerFactories)
			{
				if (!m_importerFactories.TryGetValue(repository.Identifier.Type, out importersCreator))
				{
					throw new NotSupportedException($"No importers are registered for the data repository type {repository.Identifier.Type}");
				}
			}
			return importersCreator(repository, dataCopyOptions, tempFolder);
		}
	}
}
