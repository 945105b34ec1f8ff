/*
 * Maps transferable package types to HDA importers. The constructor registers one creator per
 * package type. RegisterImporter wraps each typed creator into the untyped form that the base
 * GenericFactory stores under typeof(T). CreateImporter checks the repository, packs its arguments
 * and looks up the creator by package type.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.DataManagement.Hda {
    public sealed class HdaDataRepositoryImporterFactory : GenericFactory<Type, object>, IDataRepositoryImporterFactory {
        
        public static HdaDataRepositoryImporterFactory Instance { get; } = new HdaDataRepositoryImporterFactory();

        private HdaDataRepositoryImporterFactory() {
            // The CSV importer ignores the temp folder argument, while the Hd importer registered
            // below receives it.
            RegisterImporter<CsvTransferablePackage>(delegate (HdaDataRepository d, CopyDataManagementJobOptions o, string _) { return new HdaDataRepositoryCsvImporter(d, o); });
            RegisterImporter<HdTransferablePackage>(delegate (HdaDataRepository d, CopyDataManagementJobOptions o, string t) { return new HdDataRepositoryHdImporter(d, o, t); });
        }

        public void RegisterImporter<T>(Func<HdaDataRepository, CopyDataManagementJobOptions, string, IDataRepositoryImporter<T>> importerInstantier) where T : ITransferablePackage {
            Register(typeof(T), delegate (Type _, object[] objects) {
                // Unpacks the argument array by position, in the order CreateImporter builds it:
                // repository, copy options, temp folder. A different order would make these casts
                // fail.
                return importerInstantier((HdaDataRepository)objects[0], (CopyDataManagementJobOptions)objects[1], (string)objects[2]);
            });
        }

        public IDataRepositoryImporter<T> CreateImporter<T>(IDataRepository dataRepository, CopyDataManagementJobOptions dataCopyOptions, string tempFolder) where T : ITransferablePackage {
            if (dataRepository == null)
                throw new ArgumentNullException();
            Type packageTyp = typeof(T);
            HdaDataRepository hdaDataRepository = dataRepository as HdaDataRepository;
            // Only HdaDataRepository is accepted. For example, passing another repository type
            // raises NotSupportedException naming that type, before any creator is looked up.
            if (hdaDataRepository == null)
                throw new NotSupportedException(string.Format("The data repository with type '{0}' is not a '{1}'.", dataRepository.Identifier.Type, nameof(HdaDataRepository)));
            return (IDataRepositoryImporter<T>)Instantiate(packageTyp, new object[] { hdaDataRepository, dataCopyOptions, tempFolder });
        }
    }
}
