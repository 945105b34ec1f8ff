using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

using System;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    /// <summary>
    /// Maps a package type to a constructor delegate; objects are passed as repository, options,
    /// temp folder, in that order.
    /// </summary>
    public sealed class HdfDataRepositoryImporterFactory : GenericFactory<Type, object>, IDataRepositoryImporterFactory
    {
        private HdfDataRepositoryImporterFactory()
        {
            // The CSV importer ignores the temp folder argument.
            RegisterImporter<CsvTransferablePackage>((d, o, _) => new HdfDataRepositoryCsvImporter(d, o));
            // The parameter names here are only lambda labels; the arguments still arrive as
            // repository, options, temp folder.
            RegisterImporter<HdTransferablePackage>((o, d, t) => new HdDataRepositoryHdImporter(o, d, t));
        }

        public static HdfDataRepositoryImporterFactory Instance { get; } = new HdfDataRepositoryImporterFactory();

        public void RegisterImporter<T>(Func<HdfDataRepository, CopyDataManagementJobOptions, string, IDataRepositoryImporter<T>> importerInstantier)
            where T : ITransferablePackage
        {
            // The casts rely on Instantiate receiving exactly these three arguments in this order,
            // as CreateImporter passes them.
            Register(typeof (T), (_, objects) => importerInstantier((HdfDataRepository) objects[0], (CopyDataManagementJobOptions) objects[1], (string) objects[2]));
        }

        /// <summary>
        /// Creates a data importer for the specified <paramref name="dataRepository"/>.
        /// </summary>
        /// <param name="dataRepository">The data repository to import to.</param>
        /// <param name="dataCopyOptions">The current data copy options.</param>
        /// <param name="tempFolder">The path to the temporary folder to use.</param>
        /// <returns>An instance of <see cref="IDataRepositoryImporter{T}"/>for the specified <paramref name="dataRepository"/>.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="dataRepository"/> is <c>null</c>.</exception>
        /// <exception cref="NotSupportedException">Thrown when <paramref name="dataRepository"/> is not an HDF data repository.</exception>
        public IDataRepositoryImporter<T> CreateImporter<T>(IDataRepository dataRepository, CopyDataManagementJobOptions dataCopyOptions, string tempFolder)
            where T : ITransferablePackage
        {
            if (dataRepository == null) throw new ArgumentNullException(nameof(dataRepository));
            var typeToExport = typeof(T);
            // Only HDF repositories pass this check; for any other the message uses the
            // repository's identifier type.
            if (!(dataRepository is HdfDataRepository specificDataRepository)) throw new NotSupportedException($"The factory does not support a data repository of type '{dataRepository.Identifier.Type}'.");
            // The cast to IDataRepositoryImporter<T> holds because RegisterImporter<T> stores
            // delegates under typeof(T) that return that interface.
            return (IDataRepositoryImporter<T>) Instantiate(typeToExport, specificDataRepository, dataCopyOptions, tempFolder);
        }
    }
}
