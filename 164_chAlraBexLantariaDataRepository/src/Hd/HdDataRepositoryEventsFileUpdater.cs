/*
 * Finds and prepares the events files that an upgrade between two repository versions applies to.
 * It lists the archive's files ending in "csv" and opens each one into memory. A file is kept only
 * if its leading GUID equals this updater's content identifier. Each kept file is paired with its
 * variable-size companion file, or with null if none is found. After the update, the events file
 * mapping changes are saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

public abstract class HdDataRepositoryEventsFileUpdater : HdDataRepositoryFileUpdater
{
    /// <summary>
    /// The file definition only supplies the content identifier that is matched against each file's
    /// header GUID.
    /// </summary>
    protected HdDataRepositoryEventsFileUpdater(Version fromVersion, Version toVersion,
                                                IHdFileDefinition fileDefinition)
        : base(fromVersion, toVersion, fileDefinition.FileContentIdentifier)
    { }

    protected override bool TryGetFilesToUpdate(IHdDataRepository dataRepository,
                                                out List<(string filePath, string varFilePath)> fileList)
    {
        fileList = new List<(string FileName, string VariableSizeFileName)>();

        var filesList = dataRepository.FilesArchive.GetFilesList(@"*.*", false)
                                      .Where(f => f.EndsWith(@"csv"))
                                      .ToList();
        foreach (var file in filesList)
        {
            // Files that cannot be opened are skipped without an error.
            if (!dataRepository.FilesArchive.TryOpenFile(file, out var stream, out _, true, FileArchiveStreamMode.MemoryStream, -1L))
            {
                continue;
            }

            // The reader is built with leaveOpen set to true, so disposing it leaves the stream
            // open.
            using var binaryReader = new BinaryReader(stream, Encoding.UTF8, true);
            if (!HdHelper.TryDeserializeGuid(binaryReader, out var guid) ||
                !guid.Equals(ContentIdentifier.Identifier))
            {
                continue;
            }

            var fileName = Path.GetFileName(file);
            if (fileName == null)
            {
                continue;
            }

            // The search looks in the file's own directory, or in the archive root when there is
            // no directory part.
            fileList.Add(StructuralUpdaterHelper.TryFindEventFileVariableSizePart(dataRepository,
                                                                                  Path.GetDirectoryName(file) ?? string.Empty,
                                                                                  fileName,
                                                                                  out var variableSizeFileName)
                             ? (file, variableSizeFileName)
                             : (file, null));
        }

        // Returns false when nothing matched, so the caller has no files to update.
        return fileList.Count > 0;
    }

    protected override void SaveFilesMappingToDisk(IHdDataRepository dataRepository)
    {
        dataRepository.EventsAccess.FilesMapping.SaveModifications();
    }
}
