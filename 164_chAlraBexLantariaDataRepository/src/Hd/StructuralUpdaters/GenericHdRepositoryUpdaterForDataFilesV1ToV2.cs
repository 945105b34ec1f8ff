using System;
using System.Collections.Generic;
using System.IO;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public class GenericHdRepositoryUpdaterForDataFilesV1ToV2 : IHdDataRepositoryUpdater
    {
        private const int TOTAL_NUMBER_OF_STEPS = 1;
        private const int CONTENT_IDENTIFIER_AND_VERSION_SIZE = 24;
        private const int OLD_ID_SIZE = 4;
        private const int OLD_HEADER_SIZE = HdDataFileHeaderInformationStandard.HEADER_SIZE - 16 + OLD_ID_SIZE;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericHdRepositoryUpdaterForDataFilesV1ToV2));

        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public Version FromVersion { get; }

        public Version ToVersion { get; }

        public DataRepositoryContentIdentifier ContentIdentifier { get; }

        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
        {
            new HdDataRepositoryUpdaterPrerequisite(HdConstants.StructrualUpdaterContentIdentifier.Identifier, new Version(1, 1))
        };

        public GenericHdRepositoryUpdaterForDataFilesV1ToV2(Version fromFileVersion, Version toFileVersion, DataRepositoryContentIdentifier fileContentIdentifier)
        {
            FromVersion = fromFileVersion;
            ToVersion = toFileVersion;
            ContentIdentifier = fileContentIdentifier;
        }

        public bool Update(IHdDataRepository dataRepository)
        {
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(0, TOTAL_NUMBER_OF_STEPS));
            StructuralUpdaterV10ToV20Helper.TryGetActiveConfigurationName(dataRepository, out string configName);

            foreach (var file in dataRepository.FilesArchive.GetFilesList(string.Empty, true))
            {
                if (!file.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) || file.Contains(HdConstants.DataVariableSizeFilePart))
                {
                    continue;
                }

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
            if (stream.Length < OLD_HEADER_SIZE)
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

            if (!HdHelper.TryDeserializeInt(binaryReader, out var dataEntityId))
            {
                _logger.Error("Id shall be an int to be converted to a guid");
                return false;
            }

            var binaryWriter = new BinaryWriter(newStream);
            HdHelper.SerializeGuid(binaryWriter, ContentIdentifier.Identifier);
            HdHelper.SerializeVersion(binaryWriter, ToVersion);
            HdHelper.SerializeGuid(binaryWriter, configName.ConvertToGuid(dataEntityId));
            binaryWriter.Write(binaryReader.ReadBytes(OLD_HEADER_SIZE - CONTENT_IDENTIFIER_AND_VERSION_SIZE - OLD_ID_SIZE));

            var buffer = new byte[4096];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                binaryWriter.Write(buffer, 0, read);
            }

            binaryWriter.Flush();
            return true;
        }
    }
}
