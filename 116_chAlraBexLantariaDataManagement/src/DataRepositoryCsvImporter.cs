/*
 * Buffers imported CSV packages per content type and hands the buffered bytes to the subclass's
 * Write. It does this once the buffer exceeds the size limit or the type's last package has
 * arrived. For each content type it keeps one data source, built on the first package with
 * whatever reducers apply, and at most one pending stream, created on demand through
 * CreateNewStream. Flush writes every stream still pending, which covers types that stayed under
 * the limit and never received their final package.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public abstract class DataRepositoryCsvImporter : IDataRepositoryImporter<CsvTransferablePackage>
    {
        public abstract System.Collections.Generic.List<LantariaConfiguration> CurrentConfigurations { get; set; }
        protected abstract int MaxInputStreamSize { get; }

        /// <summary>
        /// Per content type: the data source, kept for the importer's lifetime so its running
        /// counts persist, and the pending output stream, which is null between writes.
        /// </summary>
        private readonly Dictionary<DataRepositoryContentIdentifier, Pair<TransferablePackageDataSource<CsvTransferablePackage>, Stream>> _packageDataSources =
            new Dictionary<DataRepositoryContentIdentifier, Pair<TransferablePackageDataSource<CsvTransferablePackage>, Stream>>();

        public abstract IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToImport();
        public abstract void Dispose();
        protected abstract void Write(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream);
        protected abstract Stream CreateNewStream(DataRepositoryContentIdentifier contentIdentifier);

        public void Flush()
        {
            foreach (var dataToWrite in _packageDataSources.Where(s => s.Value.Item2 != null))
            {
                // Rewinds so Write reads the buffered bytes from the start.
                dataToWrite.Value.Item2.Position = 0;
                Write(dataToWrite.Key, dataToWrite.Value.Item2);
                // Clearing the slot makes the next TryImport for this type start a fresh stream.
                dataToWrite.Value.Item2 = null;
            }
        }

        public bool TryImport(CsvTransferablePackage package, IEnumerable<IDataReductionDescriptor> dataReductionDescriptors, out long countImported, out long count, out bool requireFlagging)
        {
            // The reducer set is fixed by the descriptors passed with the first package of a type;
            // descriptors passed later for that type are not consulted.
            if (!_packageDataSources.ContainsKey(package.Identifier))
            {
                if (!CsvTransferablePackageReducerProvider.TryGetCsvTransferablePackageReducers(package.Identifier, dataReductionDescriptors,
                    out var reducers))
                {
                    // An empty list selects the plain copy path in the data source.
                    reducers = Array.Empty<ICsvTransferablePackageReducer>();
                }

                _packageDataSources.Add(package.Identifier, new Pair<TransferablePackageDataSource<CsvTransferablePackage>, Stream>(
                    new CsvTransferablePackageDataSource(reducers, package.Identifier), null));

            }

            if (_packageDataSources[package.Identifier].Item2 == null)
            {
                _packageDataSources[package.Identifier].Item2 = CreateNewStream(package.Identifier);
            }

            // countImported below is the change in the source's ItemsCount across this Fill.
            var initialItemCount = _packageDataSources[package.Identifier].Item1.ItemsCount;
            _packageDataSources[package.Identifier].Item1.Fill(package, _packageDataSources[package.Identifier].Item2);

            // For example, with MaxInputStreamSize at 1,000,000 and 1,200,000 bytes buffered, the
            // stream is written now; a last package is written regardless of size.
            if (_packageDataSources[package.Identifier].Item2.Length > MaxInputStreamSize ||
                package.IsLastPackageForDataType)
            {
                _packageDataSources[package.Identifier].Item2.Position = 0;
                Write(package.Identifier, _packageDataSources[package.Identifier].Item2);
                _packageDataSources[package.Identifier].Item2 = null;
            }

            countImported = _packageDataSources[package.Identifier].Item1.ItemsCount - initialItemCount;
            count = _packageDataSources[package.Identifier].Item1.ItemsCount;
            // Flagging is never requested, and each call that returns reports success.
            requireFlagging = false;

            return true;
        }
    }
}
