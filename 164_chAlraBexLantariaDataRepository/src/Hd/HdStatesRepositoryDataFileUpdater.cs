/*
 * Selects the state data files in a repository archive that an update step has to migrate, and
 * persists the states files mapping once the update is done. A file qualifies only when it is at
 * the archive's top level and its leading serialized Guid matches this updater's content
 * identifier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdStatesRepositoryDataFileUpdater : HdDataRepositoryFileUpdater
    {
        protected HdStatesRepositoryDataFileUpdater(Version fromVersion, Version toVersion, IHdFileDefinition fileDefinition)
            : base(fromVersion, toVersion, fileDefinition.FileContentIdentifier)
        {
        }

        protected override bool TryGetFilesToUpdate(IHdDataRepository dataRepository, out List<(string, string)> fileList)
        {
            fileList = new List<(string, string)>();
            // Only top-level files whose names end in ".state.hd.lantaria" are candidates.
            foreach (string fileName in dataRepository.FilesArchive.GetFilesList("", recursive: false).Where((string f) => f.EndsWith(".state.hd.lantaria")))
            {
                // Files that cannot be opened for writing into a memory stream are skipped, not
                // reported.
                if (!dataRepository.FilesArchive.TryOpenFile(fileName, out Stream outStream, out FileArchiveStreamMode _, readOnly: false, FileArchiveStreamMode.MemoryStream))
                {
                    continue;
                }

                using BinaryReader reader = new BinaryReader(outStream, Encoding.UTF8, leaveOpen: false);
                // The file's first serialized value must be a Guid equal to the file definition's
                // content identifier. The reader, and with it the stream, is closed at the end of
                // each iteration.
                if (HdHelper.TryDeserializeGuid(reader, out var guid) && guid.Equals(ContentIdentifier.Identifier))
                {
                    // Only the file name is recorded; the second element stays null.
                    fileList.Add((fileName, null));
                }
            }

            // Reports true only if at least one file qualified.
            return fileList.Count > 0;
        }

        protected override void SaveFilesMappingToDisk(IHdDataRepository dataRepository)
        {
            // Persists pending changes to the states files mapping of the repository.
            dataRepository.StatesAccess.FilesMapping.SaveModifications();
        }
    }
}
