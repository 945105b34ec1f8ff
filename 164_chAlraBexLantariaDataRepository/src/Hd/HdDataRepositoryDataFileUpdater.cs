/*
 * Selects the data files in a repository's file archive that a structural update applies to. It
 * scans archive entries with a given suffix and reads the leading GUID of each one. It keeps the
 * files whose GUID equals the updater's content identifier and pairs each with its variable-size
 * part file when one is found. Concrete subclasses supply the version range and the content
 * identifier through the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdDataRepositoryDataFileUpdater : HdDataRepositoryFileUpdater
    {
        protected HdDataRepositoryDataFileUpdater(Version fromVersion, Version toVersion,
            DataRepositoryContentIdentifier contentIdentifier) : base(fromVersion,
            toVersion, contentIdentifier)
        {
        }


        /// <summary>
        /// Returns true only when at least one file matched. The second element of an entry is null
        /// when no variable-size part was found, so callers must allow for a missing partner.
        /// </summary>
        protected override bool TryGetFilesToUpdate(IHdDataRepository dataRepository,
            out List<(string filePath, string varFilePath)> fileList)
        {
            fileList = new List<(string fileName, string variableSizePartFileName)>();
            foreach (string file in dataRepository.FilesArchive
                         .GetFilesList(global::StringTable.Get(44864), false)
                         .Where(f => f.EndsWith(global::StringTable.Get(44815))))
            {
                if (dataRepository.FilesArchive.TryOpenFile(file, out var dataFileStream,
                        out _, true, FileArchiveStreamMode.MemoryStream))
                {
                    // leaveOpen is true, so disposing the reader does not close the archive
                    // stream.
                    using (BinaryReader binaryReader = new BinaryReader(dataFileStream, Encoding.UTF8, true))
                    {
                        // Only the GUID at the start of the stream is read. A file whose header
                        // cannot be deserialized, or whose GUID names other content, is skipped
                        // without error.
                        if (HdHelper.TryDeserializeGuid(binaryReader, out Guid guid) &&
                            guid.Equals(ContentIdentifier.Identifier))
                        {
                            string dataFileName = Path.GetFileName(file);
                            if (dataFileName == null)
                            {
                                continue;
                            }

                            // When the path has no directory part, the variable-size part is
                            // searched for under an empty directory string.
                            fileList.Add(StructuralUpdaterHelper.TryFindDataFileVariableSizePart(dataRepository,
                                Path.GetDirectoryName(file) ?? string.Empty, dataFileName,
                                out string variableSizePartFilePath) ? (file, variableSizePartFilePath) : (file, null));
                        }
                    }
                }
            }

            return fileList.Count > 0;
        }
        
        /// <summary>
        /// Persists the pending changes of the files mapping held by the repository's data access.
        /// </summary>
        protected override void SaveFilesMappingToDisk(IHdDataRepository dataRepository)
        {
            dataRepository.DataAccess.FilesMapping.SaveModifications();
        }
    }
}
