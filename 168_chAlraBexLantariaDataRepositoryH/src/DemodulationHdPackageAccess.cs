/*
 * Registers the three demodulation data kinds (waveform, spectrum and scalar) with the HD package
 * access by filling lookup tables once in the constructor. Each kind appears three times: its file
 * definition listed under its data type, a reader builder found through the GUID of that
 * definition's content identifier, and a writer factory keyed by the definition itself. The
 * overridden properties only expose these tables, and no repository updaters are supplied.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Demodulation;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataAccess.WaveformDataItem;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFile;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData;
using ch.AlraBex.Lantaria.Demodulation;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation
{
    /// <summary>
    /// A data access for Demodulation package.
    /// </summary>
    internal class DemodulationHdPackageAccess : HdPackageAccess
    {
        /// <inheritdoc />
        protected override Dictionary<System.Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }
        /// <inheritdoc />
        protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }
        /// <inheritdoc />
        public override PackageIdentifier Package => DemodulationGlobalProvider.PackageId;
        /// <inheritdoc />
        public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }
        /// <inheritdoc />
        public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new IHdDataRepositoryUpdater[0];
        /// <summary>
        /// Adding a data kind means adding a matching entry to all three tables, using the same
        /// static FileDefinition instance, so that lookups by type, by content GUID and by
        /// definition all agree.
        /// </summary>
        public DemodulationHdPackageAccess()
        {
            var availableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>();
            // Each data type maps to a one-element array. Dictionary.Add throws on a duplicate
            // key, so registering the same DataType twice fails at construction.
            availableDataFilesDefinitionByDataType.Add(DataType.Waveform, new[] { WaveformDataFileDefinition.FileDefinition, });
            availableDataFilesDefinitionByDataType.Add(DataType.Spectrum, new[] { SpectrumDataFileDefinition.FileDefinition, });
            availableDataFilesDefinitionByDataType.Add(DataType.Scalar, new[] { ScalarData.ScalarDataFileDefinition.FileDefinition, });
            AvailableDataFilesDefinitionByDataType = availableDataFilesDefinitionByDataType;
            // The outer key is the GUID taken from each definition's content identifier, and the
            // inner dictionary picks the reader builder by DataType. The collection initializer
            // calls Add, so two definitions sharing one GUID would throw ArgumentException here.
            FileReaderBuilderByFileContentIdentifier = new Dictionary<System.Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>
            {
                { WaveformDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>{{ DataType.Waveform, new WaveformDataFilesReaderBuilder() }} },
                { SpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>{{ DataType.Spectrum, new SpectrumDataFilesReaderBuilder() }} },
                { ScalarData.ScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>{{ DataType.Scalar, new ScalarDataFilesReaderBuilder() }} },
            };
            // Each factory lambda passes its seven arguments unchanged to the matching writer
            // constructor, so every call produces a new writer instance.
            FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>
            {
                {
                    WaveformDataFileDefinition.FileDefinition, (filesArchive, filesLock, dataFilesMapping, cacheGroup, id, options, getFilenames) =>
                    {
                        return new WaveformDataFilesWriter(filesArchive, filesLock, dataFilesMapping, cacheGroup, id, options, getFilenames);
                    }
                },
                {
                    SpectrumDataFileDefinition.FileDefinition, (filesArchive, filesLock, dataFilesMapping, cacheGroup, id, options, getFilenames) =>
                    {
                        return new SpectrumDataFilesWriter(filesArchive, filesLock, dataFilesMapping, cacheGroup, id, options, getFilenames);
                    }
                },
                {
                    ScalarData.ScalarDataFileDefinition.FileDefinition, (filesArchive, filesLock, dataFilesMapping, cacheGroup, id, options, getFilenames) =>
                    {
                        return new ScalarDataFilesWriter(filesArchive, filesLock, dataFilesMapping, cacheGroup, id, options, getFilenames);
                    }
                },
            };
        }
    }
}
