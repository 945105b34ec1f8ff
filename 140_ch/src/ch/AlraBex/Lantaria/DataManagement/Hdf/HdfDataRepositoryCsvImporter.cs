/*
 * Imports CSV transfer packages into an HDF data repository by passing each content stream to a
 * chain of five sub-importers: data, states, events, general information and analysis parameters.
 * The constructor builds the chain once and takes the dynamic data format from the copy
 * destination options. The configurations setter keeps every sub-importer on the same list. Write
 * offers a stream to the sub-importers in order until one accepts it, and Dispose releases the
 * chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Aethon.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    public sealed class HdfDataRepositoryCsvImporter : DataRepositoryCsvImporter
    {
        private const int MAX_INPUT_STREAM_SIZE = 1024;
        /// <summary>
        /// Order matters here: Write stops at the first sub-importer whose TryImport returns true,
        /// so an earlier importer that accepts a content identifier hides any later one.
        /// </summary>
        private ICsvTransferablePackageImporter[] _csvTransferablePackageImporters;
        private readonly HdfDataRepository _dataRepository;

        private List<LantariaConfiguration> _currentConfigurations;
        public override List<LantariaConfiguration> CurrentConfigurations
        {
            get { return _currentConfigurations; }
            // Each assignment passes the same list instance to every sub-importer. The constructor
            // reads this property before any assignment, so the sub-importers hold null until this
            // setter runs.
            set
            {
                _currentConfigurations = value;
                _csvTransferablePackageImporters.ForEach(i => i.CurrentConfigurations = value);
            }
        }

        protected override int MaxInputStreamSize { get { return MAX_INPUT_STREAM_SIZE; } }

        public HdfDataRepositoryCsvImporter(HdfDataRepository dataRepository, CopyDataManagementJobOptions dataCopyOptions)
        {
            if (dataCopyOptions == null) throw new ArgumentNullException(nameof(dataCopyOptions));
            _dataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
            // The destination options must be HdfDataCopyDestinationOptions, or the cast throws
            // InvalidCastException. The flag selects ScaledUInt16 storage when set and Float
            // otherwise, and only the data sub-importer receives it.
            var dataFormat = ((HdfDataCopyDestinationOptions) dataCopyOptions.DestinationOptions).Use2BytesDataFormatForDynamicData
                ? HdDataFormat.ScaledUInt16
                : HdDataFormat.Float;
            var dataFileOptions = new HdDataFileOptions(dataFormat);
            _csvTransferablePackageImporters = new ICsvTransferablePackageImporter[]
            {
                new DataCsvTransferablePackageImporter(dataRepository, dataFileOptions) {CurrentConfigurations = CurrentConfigurations},
                new StatesCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations},
                new EventsCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations},
                new HdfGeneralInformationCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations},
                new AnalysisParametersCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations}
            };
        }

        /// <summary>
        /// Yields, in this order, each data file with its own data type, the general information
        /// entry as Undefined, each events file as Event, each states file as State and each
        /// analysis parameters file as Undefined.
        /// </summary>
        public override IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToImport()
        {
            DataType GetDataTypeForData(IHdDataFileDefinition fileDefinition) => fileDefinition.DataType;

            return _dataRepository.DataAccess.DataFilesDefinitions
                .Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, GetDataTypeForData(d)))
                .Concat(new[]{new Tuple<DataRepositoryContentIdentifier, DataType>(
                    StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier, DataType.Undefined)})
                .Concat(_dataRepository.EventsAccess.EventsFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier,
                    DataType.Event)))
                .Concat(_dataRepository.StatesAccess.StatesFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier,
                    DataType.State)))
                .Concat(_dataRepository.AnalysisParametersAccess.AnalysisParametersFileDefinitions
                    .Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Undefined)));
        }

        /// <summary>
        /// Each sub-importer is disposed before the array is dropped.
        /// </summary>
        public override void Dispose()
        {
            _csvTransferablePackageImporters.ForEach(i => i.Dispose());
            _csvTransferablePackageImporters = null;
        }

        /// <summary>
        /// The identifier is ignored, so every content gets its own new in-memory block stream.
        /// </summary>
        protected override Stream CreateNewStream(DataRepositoryContentIdentifier contentIdentifier)
        {
            return new SmallBlockMemoryStream();
        }

        protected override void Write(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
        {
            if (contentIdentifier == null) throw new ArgumentNullException(nameof(contentIdentifier));
            if (inputStream == null) throw new ArgumentNullException(nameof(inputStream));
            if (!inputStream.CanRead) throw new ArgumentException(@"Cannot read from the specified stream.", nameof(inputStream));
            // An empty stream returns at once, without being offered to any sub-importer and
            // without being disposed.
            if (inputStream.Length <= 0) return;
            foreach (var importer in _csvTransferablePackageImporters)
            {
                // When a sub-importer accepts the stream, the stream is disposed here and the loop
                // ends; if none accepts it, the stream stays open.
                if (!importer.TryImport(contentIdentifier, inputStream)) continue;
                inputStream.Dispose();
                break;
            }
        }
    }
}
