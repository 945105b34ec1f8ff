using System;
using System.Collections.Generic;
using System.IO;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public class GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2 : IHdDataRepositoryUpdater
    {
        private const int TOTAL_NUMBER_OF_STEPS = 1;
        private const int TIMESTAMP_SIZE = 8;
        private const int OLD_ID_SIZE = 4;
        private const int NEW_ID_SIZE = 16;
        private const int CONTENT_IDENTIFIER_AND_VERSION_SIZE = 24;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2));

        private readonly int _headerSize;
        private readonly int _rowSize;

        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public Version FromVersion { get; }

        public Version ToVersion { get; }

        public DataRepositoryContentIdentifier ContentIdentifier { get; }

        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
        {
            new HdDataRepositoryUpdaterPrerequisite(HdConstants.StructrualUpdaterContentIdentifier.Identifier, new Version(1, 1))
        };

        public GenericHdRepositoryUpdaterForAnalysisParamtersFilesV1ToV2(Version fromVersion, Version toVersion, DataRepositoryContentIdentifier contentIdentifier, int headerSize, int rowSize)
        {
            FromVersion = fromVersion;
            ToVersion = toVersion;
            ContentIdentifier = contentIdentifier;
            _headerSize = headerSize;
            _rowSize = rowSize;
        }

        public bool Update(IHdDataRepository dataRepository)
        {
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(0, TOTAL_NUMBER_OF_STEPS));
            StructuralUpdaterV10ToV20Helper.TryGetActiveConfigurationName(dataRepository, out string configName);

            foreach (var file in dataRepository.FilesArchive.GetFilesList(HdConstants.AnalysisParameterFolderName, false))
            {
                if (!dataRepository.FilesArchive.TryOpenFile(file, out var stream, out _, true, FileArchiveStreamMode.MemoryStream))
                {
                    continue;
                }

                using (var newStream = new SmallBlockMemoryStream())
                {
                    bool converted;
                    using (stream)
                    {
                        converted = TryConvert(stream, newStream, configName);
                    }

                    if (converted)
                    {
                        newStream.Position = 0;
                        dataRepository.FilesArchive.SetFile(file, newStream, true);
                    }
                }
            }

            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(TOTAL_NUMBER_OF_STEPS, TOTAL_NUMBER_OF_STEPS));
            return true;
        }

        private bool TryConvert(Stream stream, Stream newStream, string configName)
        {
            var oldRowSize = _rowSize - NEW_ID_SIZE + OLD_ID_SIZE;
            if (stream.Length < _headerSize)
            {
                return false;
            }

            var binaryReader = new BinaryReader(stream);
            stream.Position = 0;
            if (!HdHelper.TryDeserializeGuid(binaryReader, out var contentId) || !ContentIdentifier.Identifier.Equals(contentId) ||
                !HdHelper.TryDeserializeVersion(binaryReader, out var version) || !FromVersion.Equals(version))
            {
                return false;
            }

            var binaryWriter = new BinaryWriter(newStream);
            HdHelper.SerializeGuid(binaryWriter, ContentIdentifier.Identifier);
            HdHelper.SerializeVersion(binaryWriter, ToVersion);
            binaryWriter.Write(binaryReader.ReadBytes(_headerSize - CONTENT_IDENTIFIER_AND_VERSION_SIZE));

            var limit = stream.Length - (stream.Length - _headerSize) % oldRowSize;
            while (stream.Position < limit)
            {
                binaryWriter.Write(binaryReader.ReadBytes(TIMESTAMP_SIZE));
                if (!HdHelper.TryDeserializeInt(binaryReader, out var configurationNodeId))
                {
                    _logger.Error("Id shall be an int to be converted to a guid");
                    return false;
                }

                HdHelper.SerializeGuid(binaryWriter, configName.ConvertToGuid(configurationNodeId));
                binaryWriter.Write(binaryReader.ReadBytes(oldRowSize - TIMESTAMP_SIZE - OLD_ID_SIZE));
            }

            binaryWriter.Flush();
            return true;
        }
    }
}
