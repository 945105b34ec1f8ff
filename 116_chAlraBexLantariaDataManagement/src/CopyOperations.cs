/*
 * Creates copy job workers and finds per-repository exporters and importers through a set of data
 * management plugins. When no open source repository is passed, the worker factory first checks
 * whether the source can be read locally. If it cannot, the job goes to a remote worker. Otherwise
 * a copy format is chosen from the source and destination repository types, and the matching
 * worker is built. Exporter and importer lookups match a plugin by repository type and return null
 * when no factory exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Helper;
using ch.AlraBex.Lantaria.FileRollManagement;

namespace ch.AlraBex.Lantaria.DataManagement
{
	public sealed class CopyOperations : ICopyOperations
	{
		private readonly IEnumerable<IDataManagementPlugin> _plugins;
		private readonly ILantariaDataManagementService _dataManagementService;

		public string DataManagementOperationName
		{
			get { return Properties.Resources.Copy_Name; }
		}

		internal CopyOperations(ILantariaDataManagementService dataManagementService, IEnumerable<IDataManagementPlugin> plugins)
		{
			_plugins = plugins;
			_dataManagementService = dataManagementService;
		}

		public IDataManagementCopyJobWorker CreateDataRepositoryCopyBackgroundWorker(
			CopyDataManagementJobOptions copyOptions,
			IFileRollManager fileRollManager,
			int jobExecutionOccurenceNumber = 0,
			int totalNumberOfExecution = 1,
			IEnumerable<string> headerLines = null,
			IDataRepository sourceDataRepository = null
		)
		{
			if (copyOptions == null)
				throw new ArgumentNullException("copyOptions");

			// When a source repository is supplied, the access check is skipped and the worker is
			// always built locally with that repository.
			if (sourceDataRepository == null)
			{
				if (ShouldCopyBeDoneRemotly(copyOptions))
				{
					return new RemoteDataManagementCopyJobWorker(copyOptions, headerLines);
				}
				else if (copyOptions.IsServerRunningRequired)
				{
					// Reached only when the source is locally readable, no repository was passed
					// and the options require a running server, so no worker is created.
					throw new InvalidOperationException(Properties.Resources.CopyOperations_CopyFromOpenedReapository_CannotOpenSourceRepository);
				}
			}

			var sourceDataRepositoryIdentifier = copyOptions.SourceOptions.SourceDataRepositoryIdentifier;
			var destinationRepositoryIdentifier = copyOptions.DestinationOptions.DataRepositoryIdentifier;

			// The format depends only on the two repository types, not on other options.
			var format = CopyFormatManager.Instance.ChooseCopyFormat(sourceDataRepositoryIdentifier.Type, destinationRepositoryIdentifier.Type);

			return CopyFormatManager.BackgroundWorkerFactory.Instantiate(format, _dataManagementService, copyOptions, jobExecutionOccurenceNumber, totalNumberOfExecution, sourceDataRepository, fileRollManager, headerLines);
		}

		public IEnumerable<IDataRepositoryIdentifier> GetCopyableDataRepositoryIdentifiers()
		{
			// Only plugins that have an exporter factory contribute identifiers. The query is
			// lazy, so plugin providers are called on each enumeration.
			return _plugins.Where(p => p.Copy.ExporterFactory != null).SelectMany(p => p.DataRepositoryIdentifierProvider.GetDataRepositoryIdentifiers());
		}

		public IDataRepositoryExporter<T> GetDataRepositoryExporter<T>(IDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange copyTimeRange, string tempFolder) where T : ITransferablePackage
		{
			// SingleOrDefault throws if several plugins share the repository type and yields null
			// if none match. A matching plugin without an exporter factory also yields null.
			var factory = _plugins
				.Where(p => p.DataRepositoryType.Equals(repository.Identifier.Type))
				.Select(p => p.Copy.ExporterFactory)
				.SingleOrDefault();

			IDataRepositoryExporter<T> exporter = null;

			if (factory != null)
			{
				exporter = factory.CreateExporter<T>(repository, dataCopyOptions, copyTimeRange, tempFolder);
			}

			return exporter;
		}

		public IDataRepositoryImporter<T> GetDataRepositoryImporter<T>(IDataRepository repository, CopyDataManagementJobOptions dataCopyOptions, string tempFolder) where T : ITransferablePackage
		{
			var factory = _plugins
				.Where(p => p.DataRepositoryType.Equals(repository.Identifier.Type))
				.Select(p => p.Copy.ImporterFactory)
				.SingleOrDefault();

			IDataRepositoryImporter<T> importer = null;

			if (factory != null)
			{
				importer = factory.CreateImporter<T>(repository, dataCopyOptions, tempFolder);
			}

			return importer;
		}

		private bool ShouldCopyBeDoneRemotly(CopyDataManagementJobOptions copyOptions)
		{
			// Remote copy is chosen whenever the policy registry denies read access with read
			// sharing to the source.
			return !RepositoryAccessPolicyRegistry.Instance.CanAccessRepository(copyOptions.SourceOptions.SourceDataRepositoryIdentifier, System.IO.FileAccess.Read, System.IO.FileShare.Read);
		}
	}
}
