/*
 * Imports CSV content into an HDA repository by sending each incoming stream to one of five
 * package importers. These cover data, states, events, general information and analysis
 * parameters. The constructor picks the dynamic data format from the destination options and
 * builds the importers. GetTypesToImport lists the repository content that can be imported. Write
 * hands each non-empty stream to the importers in order until one accepts it. Configurations set
 * on this object are passed on to every importer. Dispose releases the importers and clears the
 * array, so the object cannot be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Aethon.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using Lantaria.DataManagement.Hda.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hda
{
    /// <summary>
    /// Imports data to an <see cref="IDataRepository"/> from a series of CSV files. 
    /// </summary>
    public sealed class HdaDataRepositoryCsvImporter : DataRepositoryCsvImporter
    {
        #region Private Fields

        /// <summary>
        /// This value is returned through MaxInputStreamSize.
        /// </summary>
        private const int MAX_INPUT_STREAM_SIZE = 1024;

        private ICsvTransferablePackageImporter[] _csvTransferablePackageImporters;
        private readonly HdaDataRepository _dataRepository;

        private List<LantariaConfiguration> _currentConfigurations;

        #endregion

        #region Public Properties

        /// <inheritdoc/>
        public override List<LantariaConfiguration> CurrentConfigurations
        {
            get { return _currentConfigurations; }
            set
            {
                _currentConfigurations = value;
                // Every importer gets the same list, so they stay in step with this object.
                _csvTransferablePackageImporters.ForEach(i => i.CurrentConfigurations = value);
            }
        }

        /// <inheritdoc/>
        protected override int MaxInputStreamSize
        {
            get { return MAX_INPUT_STREAM_SIZE; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a new <see cref="HdaDataRepositoryCsvImporter"/>.
        /// </summary>
        /// <param name="dataRepository">Data repository to import the data into.</param>
        /// <param name="dataCopyOptions">The copy options.</param>
        /// <exception cref="ArgumentNullException">Data repository is <c>null</c> or <paramref name="dataCopyOptions"/> is <c>null</c>.</exception>
        public HdaDataRepositoryCsvImporter(HdaDataRepository dataRepository, CopyDataManagementJobOptions dataCopyOptions)
        {
            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if (dataCopyOptions == null)
            {
                throw new ArgumentNullException("dataCopyOptions");
            }

            HdaDataRepository repository = dataRepository ?? throw new ArgumentNullException("dataRepository");

            _dataRepository = repository;

            // The destination options must be HdaDataCopyDestinationOptions, or the cast throws. A
            // true two-byte flag selects ScaledUInt16, and false selects Float.
            HdDataFormat dataFormat = ((HdaDataCopyDestinationOptions)dataCopyOptions.DestinationOptions).Use2BytesDataFormatForDynamicData
                ? HdDataFormat.ScaledUInt16
                : HdDataFormat.Float;

            var dataFileOptions = new HdDataFileOptions(dataFormat);

            // The order here is the order Write tries the importers in. Only the data importer
            // receives the file format options, and only the general information importer receives
            // the copy options.
            _csvTransferablePackageImporters = new ICsvTransferablePackageImporter[]
                                               {
                                                   new DataCsvTransferablePackageImporter(dataRepository, dataFileOptions) {CurrentConfigurations = CurrentConfigurations},
                                                   new StatesCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations },
                                                   new EventsCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations },
                                                   new HdaGeneralInformationCsvTransferablePackageImporter(dataRepository, dataCopyOptions) {CurrentConfigurations = CurrentConfigurations},
                                                   new AnalysisParametersCsvTransferablePackageImporter(dataRepository) {CurrentConfigurations = CurrentConfigurations }
                                               };
        }

        /// <inheritdoc/>
        public override IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToImport()
        {
            // The sequence starts with the data files and their own data types, then one general
            // information entry marked Undefined, then events, states, and analysis parameters
            // marked Undefined.
            return _dataRepository.DataAccess.DataFilesDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, d.DataType))
                   .Concat(new[] { new Tuple<DataRepositoryContentIdentifier, DataType>(StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier, DataType.Undefined) })
                   .Concat(_dataRepository.EventsAccess.EventsFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Event)))
                   .Concat(_dataRepository.StatesAccess.StatesFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.State)))
                   .Concat(_dataRepository.AnalysisParametersAccess.AnalysisParametersFileDefinitions.Select(d => new Tuple<DataRepositoryContentIdentifier, DataType>(d.FileContentIdentifier, DataType.Undefined)));
        }

        /// <inheritdoc/>
        public override void Dispose()
        {
            _csvTransferablePackageImporters.ForEach(
                i =>
                {
                    i.Dispose();
                });

            // Once the array is null, Write, Dispose and the CurrentConfigurations setter can no
            // longer go through the importers.
            _csvTransferablePackageImporters = null;
        }

        /// <inheritdoc/>
        protected override Stream CreateNewStream(DataRepositoryContentIdentifier contentIdentifier)
        {
            // Each content item is buffered in memory before Write receives it.
            return new SmallBlockMemoryStream();
        }

        /// <inheritdoc/>
        protected override void Write(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
        {
            if (contentIdentifier == null)
            {
                throw new ArgumentNullException("contentIdentifier");
            }

            if (inputStream == null)
            {
                throw new ArgumentNullException("inputStream");
            }
            if (!inputStream.CanRead)
            {
                throw new ArgumentException("Stream cannot read", "inputStream");
            }

            // An empty stream is skipped and is never offered to any importer.
            if (inputStream.Length > 0)
            {
                foreach (ICsvTransferablePackageImporter exporter in _csvTransferablePackageImporters)
                {
                    // The first importer whose TryImport returns true takes the stream. Only that
                    // accepted stream is disposed here, and later importers are not tried.
                    if (exporter.TryImport(contentIdentifier, inputStream))
                    {
                        inputStream.Dispose();

                        return;
                    }
                }
            }
        }

        #endregion
    }
}
