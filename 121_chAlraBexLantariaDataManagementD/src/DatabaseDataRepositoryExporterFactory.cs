using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public sealed class DatabaseDataRepositoryExporterFactory : GenericFactory<Type, object>, IDataRepositoryExporterFactory
	{
		public static DatabaseDataRepositoryExporterFactory Instance { get; } = new DatabaseDataRepositoryExporterFactory();

		private DatabaseDataRepositoryExporterFactory()
		{
			RegisterExporter<CsvTransferablePackage>((r, o, tr, t) => new DatabaseDataRepositoryCsvExporter(r, o, tr, t));
		}

		public void RegisterExporter<T>(Func<DatabaseDataRepository, CopyDataManagementJobOptions, TimeRange, string, IDataRepositoryExporter<T>> exporterInstantier) where T : ITransferablePackage
		{
			Register(typeof(T), (_, objects) => exporterInstantier((DatabaseDataRepository)objects[0], (CopyDataManagementJobOptions)objects[1], (TimeRange)objects[2], (string)objects[3]));
		}

		public IDataRepositoryExporter<T> CreateExporter<T>(IDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange, string tempFolder) where T : ITransferablePackage
		{
			if (repository == null)
			{
				throw new ArgumentNullException(nameof(repository));
			}
			if (repository is DatabaseDataRepository databaseDataRepository && IsRegistered(typeof(T)))
			{
				return (IDataRepositoryExporter<T>)Instantiate(typeof(T), databaseDataRepository, copyOptions, copyTimeRange, tempFolder);
			}
			throw new NotSupportedException($"Could not find an IDataRepositoryExporter for the export of the type {repository.Identifier.Type}.");
		}
	}
}
