/*
 * Creates repository exporters from a singleton registry keyed by transferable package type. Each
 * registration wraps a typed constructor in a delegate that takes an object array. CreateExporter
 * fills that array with the repository, options, time range and temp folder, in that order, and
 * accepts only HD repositories.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    public sealed class HdDataRepositoryExporterFactory : GenericFactory<Type, object>, IDataRepositoryExporterFactory
    {
        public static HdDataRepositoryExporterFactory Instance { get; } = new HdDataRepositoryExporterFactory();

        private HdDataRepositoryExporterFactory()
        {
            RegisterExporter<HdTransferablePackage>((r, o, tr, t) => new HdDataRepositoryHdExporter(r, o, tr, t));
        }

        public void RegisterExporter<T>(Func<IHdDataRepository, CopyDataManagementJobOptions, TimeRange, string, IDataRepositoryExporter<T>> exporterInstantier) where T : ITransferablePackage
        {
            // The array indexes here must match the argument order passed to Instantiate in
            // CreateExporter: repository, copy options, time range, temp folder.
            Register(typeof(T), (_, objects) => exporterInstantier((IHdDataRepository)objects[0], (CopyDataManagementJobOptions)objects[1], (TimeRange)objects[2], (string)objects[3]));
        }

        public IDataRepositoryExporter<T> CreateExporter<T>(IDataRepository repository, CopyDataManagementJobOptions copyOptions, TimeRange copyTimeRange, string tempFolder) where T : ITransferablePackage
        {
            if (repository == null)
                throw new ArgumentNullException(nameof(repository));

            var key = typeof(T);
            // Any repository that is not an IHdDataRepository gets a NotSupportedException naming
            // the repository's type.
            if (repository is IHdDataRepository hdDataRepository)
            {
                return (IDataRepositoryExporter<T>)Instantiate(key, hdDataRepository, copyOptions, copyTimeRange, tempFolder);
            }
            throw new NotSupportedException($"Could not find an IDataRepositoryExporter for the export of the type {repository.Identifier.Type}.");
        }
    }
}
