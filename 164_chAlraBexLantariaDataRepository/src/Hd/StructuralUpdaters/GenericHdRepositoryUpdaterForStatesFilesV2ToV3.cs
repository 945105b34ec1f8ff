/*
 * Converts every States file from layout version 2 to 3 by merging each record's two configuration
 * Guids into one. Each file is loaded into memory and rebuilt with the content identifier and
 * version 3.0 in its first 24 bytes, followed by the rest of the 44-byte header. Each 64-byte
 * record shrinks to 48 bytes, and the file is stored back under the same name. The stored content
 * identifier is not checked, and file names are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public class GenericHdRepositoryUpdaterForStatesFilesV2ToV3 : IHdDataRepositoryUpdater
    {
        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public Version FromVersion => new Version(2, 0);

        public Version ToVersion => new Version(3, 0);

        public DataRepositoryContentIdentifier ContentIdentifier { get; }

        /// <summary>
        /// Runs only once the structural content has reached 2.2.
        /// </summary>
        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
        {
            new HdDataRepositoryUpdaterPrerequisite(HdConstants.StructrualUpdaterContentIdentifier.Identifier, new Version(2, 2))
        };

        public GenericHdRepositoryUpdaterForStatesFilesV2ToV3(DataRepositoryContentIdentifier contentIdentifier)
        {
            ContentIdentifier = contentIdentifier;
        }

        public bool Update(IHdDataRepository dataRepository)
        {
            // The name is fetched and discarded; the conversion only uses the Guids already in the
            // records.
            StructuralUpdaterV10ToV20Helper.TryGetActiveConfigurationName(dataRepository, out string _);
            var fileList = dataRepository.FilesArchive.GetFilesList("States*.bin", false).ToArray();
            // Progress is counted against the number of files: 0 at the start, then i after each
            // file is stored and 100 right after that.
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(0, fileList.Length));
            for (var i = 0; i < fileList.Length; i++)
            {
                var file = fileList[i];
                dataRepository.FilesArchive.TryOpenFile(file, out var fs, out _, true,
                    FileArchiveStreamMode.MemoryStream);
                using (SmallBlockMemoryStream newStream = new SmallBlockMemoryStream())
                {
                    using (fs)
                    {
                        const int headerSize = 24 + sizeof(int) * 5;
                        // An old record is two longs (16 bytes), two 16-byte Guids and two more
                        // longs (16 bytes), 64 bytes in all. A new record keeps the longs and one
                        // merged Guid, 48 bytes.
                        const int recordSize = 16 + 16 * 2 + 16;
                        // Example: a 172-byte file gives (172 - 44) % 64 = 0, so limit is 172 and
                        // there are 2 records. The new stream is presized to 48 * 2 + 44 = 140
                        // bytes; a partial trailing record would be dropped.
                        var limit = fs.Length - (fs.Length - headerSize) % recordSize;
                        var attStart = (limit - headerSize) / recordSize;

                        newStream.SetLength((16 + 16 + 16) * attStart + headerSize);
                        newStream.Position = 0;
                        var buffer = new byte[4096];
                        //Write file header
                        int headerIndexToStartReadingContentId = 24;       //same as files info header size as content id and hash are stored at the same position
                        fs.Position = headerIndexToStartReadingContentId;

                        using (var binWriter = new BinaryWriter(newStream, Encoding.UTF8, true))
                        {
                            HdHelper.SerializeGuid(binWriter, ContentIdentifier.Identifier);
                            HdHelper.SerializeVersion(binWriter, ToVersion);
                        }
                        fs.Read(buffer, 0, headerSize - headerIndexToStartReadingContentId);
                        newStream.Write(buffer, 0, headerSize - headerIndexToStartReadingContentId);
                        //Write files content
                        while (fs.Position < limit)
                        {
                            fs.Read(buffer, 0, sizeof(long) * 2);
                            newStream.Write(buffer, 0, sizeof(long) * 2);

                            Guid sensorConfigurationGuid;
                            Guid customConstantsConfigurationGuid;
                            using (var binReader = new BinaryReader(fs, Encoding.UTF8, true))
                            {
                                // If either Guid fails to read, the whole update stops, and
                                // earlier files stay converted.
                                if (!HdHelper.TryDeserializeGuid(binReader, out sensorConfigurationGuid))
                                    throw new InvalidOperationException("Id shall be a Guid to be serialized.");
                                if (!HdHelper.TryDeserializeGuid(binReader, out customConstantsConfigurationGuid))
                                    throw new InvalidOperationException("Id shall be a Guid to be serialized.");
                            }

                            // The sensor Guid is the receiver and the custom constants Guid the
                            // argument. Their merge is the single id that takes the place of both
                            // in the new record.
                            var newConfigurationID = sensorConfigurationGuid.MergeGuid(customConstantsConfigurationGuid);

                            using (var binWriter = new BinaryWriter(newStream, Encoding.UTF8, true))
                            {
                                HdHelper.SerializeGuid(binWriter, newConfigurationID);
                            }
                            fs.Read(buffer, 0, sizeof(long) * 2);
                            newStream.Write(buffer, 0, sizeof(long) * 2);
                        }
                    }
                    newStream.Position = 0;
                    // The old file is removed and the rewound rebuilt stream is stored under the
                    // same name.
                    dataRepository.FilesArchive.RemoveFile(file);
                    dataRepository.FilesArchive.SetFile(file, newStream, false);
                    UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(i, fileList.Length));
                }
                UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(100, fileList.Length));
            }

            return true;
        }
    }
}
