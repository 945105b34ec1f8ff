/*
 * Hands out data file writers by package. The matching package access creates the writer with this
 * factory's files archive and a cloned copy of its file options, and an unknown package yields
 * false with a null writer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public class HdDataFilesWriterFactory
    {
        private readonly IFilesArchive _filesArchive;
        private readonly IHdDataFileOptions _dataFileOptions;

        private readonly Dictionary<PackageIdentifier, IHdPackageAccess> _packageAccesses;

        public HdDataFilesWriterFactory(IEnumerable<IHdPackageAccess> packageAccesses, IFilesArchive filesArchive, IHdDataFileOptions dataFileOptions)
        {
            if (packageAccesses == null)
            {
                throw new ArgumentNullException(nameof(packageAccesses));
            }

            _filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            _dataFileOptions = dataFileOptions;

            // ToDictionary throws ArgumentException when two accesses report the same Package.
            _packageAccesses = packageAccesses.ToDictionary(p => p.Package, p => p);
        }

        public Boolean TryGetFileWriter(PackageIdentifier packageIdentifier, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFilesMapping dataFilesMapping, IFilesLock filesLock, 
            HdDataFilesWriter.FileNamesGetter fileNamesGetter, out IHdDataFilesWriter dataFilesWriter)
        {
            if (_packageAccesses.TryGetValue(packageIdentifier, out var package))
            {
                // The writer receives the result of Clone() rather than the factory's own options
                // instance; the package access decides whether creation succeeds.
                return package.TryCreateWriter(dataEntityCacheGroup, dataEntityId, filesLock, _filesArchive, dataFilesMapping, _dataFileOptions.Clone(), fileNamesGetter, out dataFilesWriter);
            }

            dataFilesWriter = null;
            return false;
        }
    }
}
